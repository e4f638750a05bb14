/*
 * A TextBox that shows gray placeholder text while it is empty and unfocused, and clears it for
 * black user input on focus. Focus changes, text changes and the two property setters all funnel
 * into noInput, which keeps the color, the text and the faint flag in step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DrateNix
{
    public class FaintTextBox : TextBox
    {
        public FaintTextBox()
        {
            faintMode = true;
            this.TextChanged += new System.EventHandler(this.internal_TextChanged);

            this.GotFocus += new System.EventHandler(this.internal_FocusChanged);
            this.LostFocus += new System.EventHandler(this.internal_FocusChanged);
        }

        private string faintText;
        public string FaintText
        {
            get
            {
                return faintText;
            }
            set
            {
                faintText = value;
                noInput();
            }
        }

        private bool faintMode;
        public bool inFaintMode
        {
            get { return faintMode; }

            set
            {
                // Returning early on an unchanged value stops the color and noInput from being
                // reapplied needlessly.
                if (value == faintMode) return;

                if (value)
                    this.ForeColor = Color.Gray;
                else
                    this.ForeColor = Color.Black;

                faintMode = value;
                noInput();
            }
        }

        //recalculates everything when no input
        private void noInput()
        {
            if (this.Focused && faintMode)
            {
                this.ForeColor = System.Drawing.Color.Black;
                // Clearing Text raises TextChanged, which re-enters noInput through the handler
                // while the flag is still set.
                this.Text = "";
                faintMode = false;
            }

            else if (!this.Focused && this.Text == "")
            {
                this.ForeColor = System.Drawing.Color.Gray;
                this.Text = faintText;
                // The flag is set only after Text is assigned, so the TextChanged raised by that
                // assignment still sees the old flag.
                faintMode = true;
            }
        }

        //internal handler, events for lostfocus, gotfocus, entered text
        private void internal_TextChanged(object sender, System.EventArgs e)
        {
            // While faint, any text other than the placeholder counts as real input and leaves
            // faint mode.
            if (faintMode && this.Text != faintText) inFaintMode = false;
            noInput();
        }
        private void internal_FocusChanged(object sender, System.EventArgs e)
        {
            noInput();
        }
    }
}
