/*
 * A text box that keeps grey placeholder text in Text while the real value is empty. Losing focus,
 * or setting PlaceHolderText, fills an empty box with the placeholder. Gaining focus clears it
 * when Text equals the placeholder exactly. Because the placeholder lives in Text itself, code
 * that reads Text must compare it with PlaceHolderText to tell an unedited box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.UI.Component
{
    public class PlaceHolderTextBox : System.Windows.Forms.TextBox
    {
        private string _placeHolderText;
        public string PlaceHolderText
        {
            get => _placeHolderText;
            set
            {
                _placeHolderText = value;
                // SetPlaceholder only acts when Text is empty at this moment, so a box that
                // already holds text keeps it.
                SetPlaceholder();
            }
        }

        public PlaceHolderTextBox()
        {
            InitializeComponent();
            this.GotFocus += RemovePlaceHolder;
            this.LostFocus += SetPlaceholder;
            this.KeyPress += KeyPressEventHandler;
        }
        /// <summary>
        /// Enter is char 13. When Text differs from the placeholder, whitespace-only text such as "
        /// " is cleared to "" and any other text is kept. Either way the colour returns to the
        /// normal window text colour.
        /// </summary>
        private void KeyPressEventHandler(object sender,KeyPressEventArgs e)
        {
            //回车事件，触发后将Text置空并将文本设置为常规
            if (e.KeyChar==Convert.ToChar(13)&&this.Text!=PlaceHolderText)
            {
                var isEmptyOrEqualsPlaceHolderText = string.IsNullOrWhiteSpace(this.Text) || this.Text == PlaceHolderText;
                Text= isEmptyOrEqualsPlaceHolderText ? "" : Text;
                this.ForeColor = SystemColors.WindowText;
                // A font is made only where the style differs, so none is left behind on every
                // Enter or focus change.
                if (this.Font.Style != FontStyle.Regular)
                {
                    this.Font = new Font(this.Font, FontStyle.Regular);
                }
            }
        }
        private void SetPlaceholder(object sender, EventArgs e)
        {
            SetPlaceholder();
        }

        private void SetPlaceholder()
        {
            // The check is IsNullOrEmpty, so text made only of spaces counts as a value and is not
            // replaced by the placeholder.
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = PlaceHolderText;
                this.ForeColor = Color.Gray;
                if (this.Font.Style != FontStyle.Regular)
                {
                    this.Font = new Font(this.Font, FontStyle.Regular);
                }
            }
        }

        private void RemovePlaceHolder(object sender, EventArgs e)
        {
            RemovePlaceHolder();
        }

        private void RemovePlaceHolder()
        {
            // Text equals the placeholder here, so the next two lines always set it to "" and
            // restore the normal colour for typing.
            if (Text == PlaceHolderText)
            {
                var isEmptyOrEqualsPlaceHolderText = string.IsNullOrWhiteSpace(Text) || Text == PlaceHolderText;
                Text = isEmptyOrEqualsPlaceHolderText ? "" : Text;
                this.ForeColor = SystemColors.WindowText;
                if (this.Font.Style != FontStyle.Regular)
                {
                    this.Font = new Font(this.Font, FontStyle.Regular);
                }
            }
        }
        #region Designer Code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This creates an empty container, and Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
