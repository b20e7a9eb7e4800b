/*
 * Builds a file-information dialog on DialogBase, with four caption labels (File Name, Size,
 * Created, Modified) at x=18 and four value labels beside them at x=74. The value labels are
 * public fields, so code outside the form can set their MarkupText.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace WinTailMulti.Dialogs
{
    public class DialogInfo : DialogBase
    {
        public Qios.DevSuite.Components.QMarkupLabel textBoxSize;
        public Qios.DevSuite.Components.QMarkupLabel textBoxModified;
        public Qios.DevSuite.Components.QMarkupLabel textBoxCreated;
        public Qios.DevSuite.Components.QMarkupLabel textBoxFileName;
        public Qios.DevSuite.Components.QMarkupLabel qMarkupLabel3;
        public Qios.DevSuite.Components.QMarkupLabel qMarkupLabel2;
        public Qios.DevSuite.Components.QMarkupLabel qMarkupLabel1;
        public Qios.DevSuite.Components.QMarkupLabel qMarkupLabel4;

        public DialogInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the properties are set and resumed at the end, so WinForms
        /// lays out once. Each SetChildIndex(..., 0) moves its control to the front, so the last
        /// one, textBoxSize, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogInfo));
            this.textBoxSize = new Qios.DevSuite.Components.QMarkupLabel();

            this.textBoxModified = new Qios.DevSuite.Components.QMarkupLabel();

            this.textBoxCreated = new Qios.DevSuite.Components.QMarkupLabel();

            this.textBoxFileName = new Qios.DevSuite.Components.QMarkupLabel();

            this.qMarkupLabel3 = new Qios.DevSuite.Components.QMarkupLabel();

            this.qMarkupLabel2 = new Qios.DevSuite.Components.QMarkupLabel();

            this.qMarkupLabel1 = new Qios.DevSuite.Components.QMarkupLabel();

            this.qMarkupLabel4 = new Qios.DevSuite.Components.QMarkupLabel();

            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Size = new System.Drawing.Size(78, 13);
            this.labelText.Text = "File Information";
            // 
            // buttonClose
            // 
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonClose.Location = new System.Drawing.Point(203, 6);
            // 
            // textBoxSize
            // 
            this.textBoxSize.ColorScheme.MarkupLabelBackground1.SetColor("Default", System.Drawing.SystemColors.ControlLight, false);
            this.textBoxSize.Location = new System.Drawing.Point(74, 70);
            this.textBoxSize.MarkupText = "D:\\Projects";
            this.textBoxSize.Name = "textBoxSize";
            this.textBoxSize.Size = new System.Drawing.Size(72, 13);
            this.textBoxSize.TabIndex = 41;
            // 
            // textBoxModified
            // 
            this.textBoxModified.ColorScheme.MarkupLabelBackground1.SetColor("Default", System.Drawing.SystemColors.ControlLight, false);
            this.textBoxModified.Location = new System.Drawing.Point(74, 116);
            this.textBoxModified.MarkupText = "D:\\Projects\\v";
            this.textBoxModified.Name = "textBoxModified";
            this.textBoxModified.Size = new System.Drawing.Size(131, 13);
            this.textBoxModified.TabIndex = 40;
            // 
            // textBoxCreated
            // 
            this.textBoxCreated.ColorScheme.MarkupLabelBackground1.SetColor("Default", System.Drawing.SystemColors.ControlLight, false);
            this.textBoxCreated.Location = new System.Drawing.Point(74, 93);
            this.textBoxCreated.MarkupText = "D:\\Projec";
            this.textBoxCreated.Name = "textBoxCreated";
            this.textBoxCreated.Size = new System.Drawing.Size(131, 13);
            this.textBoxCreated.TabIndex = 39;
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.ColorScheme.MarkupLabelBackground1.SetColor("Default", System.Drawing.SystemColors.ControlLight, false);
            this.textBoxFileName.Location = new System.Drawing.Point(74, 47);
            this.textBoxFileName.MarkupText = "D:\\Projects\\vs-";
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(131, 13);
            this.textBoxFileName.TabIndex = 38;
            // 
            // qMarkupLabel3
            // 
            this.qMarkupLabel3.Location = new System.Drawing.Point(18, 70);
            this.qMarkupLabel3.MarkupText = "Size";
            this.qMarkupLabel3.Name = "qMarkupLabel3";
            this.qMarkupLabel3.Size = new System.Drawing.Size(48, 13);
            this.qMarkupLabel3.TabIndex = 37;
            // 
            // qMarkupLabel2
            // 
            this.qMarkupLabel2.Location = new System.Drawing.Point(18, 93);
            this.qMarkupLabel2.MarkupText = "Created";
            this.qMarkupLabel2.Name = "qMarkupLabel2";
            this.qMarkupLabel2.Size = new System.Drawing.Size(58, 13);
            this.qMarkupLabel2.TabIndex = 36;
            // 
            // qMarkupLabel1
            // 
            this.qMarkupLabel1.Location = new System.Drawing.Point(18, 116);
            this.qMarkupLabel1.MarkupText = "Modified";
            this.qMarkupLabel1.Name = "qMarkupLabel1";
            this.qMarkupLabel1.Size = new System.Drawing.Size(58, 13);
            this.qMarkupLabel1.TabIndex = 35;
            // 
            // qMarkupLabel4
            // 
            this.qMarkupLabel4.Location = new System.Drawing.Point(18, 47);
            this.qMarkupLabel4.MarkupText = "File Name";
            this.qMarkupLabel4.Name = "qMarkupLabel4";
            this.qMarkupLabel4.Size = new System.Drawing.Size(58, 13);
            this.qMarkupLabel4.TabIndex = 34;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(223, 158);
            this.Controls.Add(this.textBoxSize);
            this.Controls.Add(this.textBoxModified);
            this.Controls.Add(this.textBoxCreated);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.qMarkupLabel3);
            this.Controls.Add(this.qMarkupLabel2);
            this.Controls.Add(this.qMarkupLabel1);
            this.Controls.Add(this.qMarkupLabel4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DialogInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.Controls.SetChildIndex(this.qMarkupLabel4, 0);
            this.Controls.SetChildIndex(this.qMarkupLabel1, 0);
            this.Controls.SetChildIndex(this.qMarkupLabel2, 0);
            this.Controls.SetChildIndex(this.qMarkupLabel3, 0);
            this.Controls.SetChildIndex(this.textBoxFileName, 0);
            this.Controls.SetChildIndex(this.textBoxCreated, 0);
            this.Controls.SetChildIndex(this.textBoxModified, 0);
            this.Controls.SetChildIndex(this.textBoxSize, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
