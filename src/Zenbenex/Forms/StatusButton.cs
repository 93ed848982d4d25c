/*
 * A WinForms button that toggles a selected state on each click and shows it by swapping its
 * background between activateColor and the colour it had while unselected. Clicks and the Selected
 * setter both flip the same flag and colour, and OnBackColorChanged keeps the unselected colour
 * current.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Zenbenex.Forms
{
    public class StatusButton : Button
    {
        /// <summary>
        /// Colour restored on deselect.
        /// </summary>
        Color deActivateColor;
        bool selected = false;
        Color activateColor = Color.Khaki;


        public StatusButton()
        {
            // The colour is captured here and whenever it changes while the button is not
            // selected, and restored whenever the button is deselected.
            deActivateColor = this.BackColor;
        }
        protected override void OnBackColorChanged(System.EventArgs e)
        {
            // Skipped while selected so that painting activateColor is not recorded as the
            // unselected colour.
            if (!selected)
                deActivateColor = this.BackColor;
            base.OnBackColorChanged(e);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (selected)
            {
                selected = false;
                this.BackColor = deActivateColor;
            }
            else
            {
                selected = true;
                this.BackColor = activateColor;
            }
            base.OnMouseClick(e);
        }
        public bool Selected
        {
            get { return selected; }
            set
            {
                // Setting true repaints with activateColor even if already selected, and false
                // restores deActivateColor.
                selected = value;
                if (value)
                {
                    this.BackColor = activateColor;
                }
                else
                {
                    this.BackColor = deActivateColor;
                }
            }
        }

        public Color ActivateColor
        {
            get { return activateColor; }
            // Only affects the next change to selected; a button already selected keeps its
            // current colour.
            set { activateColor = value; }
        }

    }
}
