/*
 * A borderless-style dialog base in which the caption label and the form surface share one set of
 * mouse handlers to drag the dialog. MouseDown records the grab point in client coordinates,
 * MouseMove keeps that point under the cursor, and MouseUp ends the drag. Derived dialogs set the
 * caption text and place the close button themselves, as DialogFilter does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace WinTailMulti.Dialogs
{
    /// <summary>
    /// Base of the program's small dialogs: a caption label that drags the dialog and a flat close
    /// button at the top right, as the settings dialog has them.
    /// </summary>
    public class DialogBase : QRibbonForm
    {
        protected Label labelText;
        protected Button buttonClose;

        /// <summary>
        /// True only between a MouseDown and the next MouseUp on the label or the form; MouseMove
        /// does nothing otherwise.
        /// </summary>
        private bool m_dragging;
        private Point m_offset;

        public DialogBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelText = new Label();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.ForeColor = SystemColors.ControlDarkDark;
            this.labelText.Location = new Point(5, 5);
            this.labelText.Name = "labelText";
            this.labelText.TabIndex = 3;
            this.labelText.MouseDown += new MouseEventHandler(this.DialogBase_MouseDown);
            this.labelText.MouseMove += new MouseEventHandler(this.DialogBase_MouseMove);
            this.labelText.MouseUp += new MouseEventHandler(this.DialogBase_MouseUp);
            // 
            // buttonClose
            // 
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonClose.FlatStyle = FlatStyle.Flat;
            this.buttonClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = SystemColors.ControlDarkDark;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(18, 21);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // DialogBase
            // 
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelText);
            this.MouseDown += new MouseEventHandler(this.DialogBase_MouseDown);
            this.MouseMove += new MouseEventHandler(this.DialogBase_MouseMove);
            this.MouseUp += new MouseEventHandler(this.DialogBase_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DialogBase_MouseDown(object sender, MouseEventArgs e)
        {
            // The offset is taken in the dialog's own coordinates, so the caption label drags the
            // dialog the same way its surface does.
            m_dragging = true;
            m_offset = PointToClient(((Control)sender).PointToScreen(e.Location));
        }

        private void DialogBase_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_dragging)
            {
                Point temp = ((Control)sender).PointToScreen(e.Location);
                // The new location keeps the grab point under the cursor. For example, with
                // m_offset (30,10) and the cursor at screen (500,300), Location becomes (470,290).
                this.Location = new Point(temp.X - m_offset.X, temp.Y - m_offset.Y);
            }
        }

        private void DialogBase_MouseUp(object sender, MouseEventArgs e)
        {
            m_dragging = false;
        }
    }
}
