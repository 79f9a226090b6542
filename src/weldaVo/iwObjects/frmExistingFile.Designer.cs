namespace weldaVo.iwObjects
{
    partial class frmExistingFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CustomLabel lblDisplay;
        private CustomLabel lblLabel;
        private System.Windows.Forms.RadioButton rdButton1;
        private System.Windows.Forms.RadioButton rdButton2;
        private System.Windows.Forms.RadioButton rdButton3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button IDCancel;
        private System.Windows.Forms.FlowLayoutPanel layoutPanel;
        private System.Windows.Forms.FlowLayoutPanel buttonLayoutPanel;
        private int selectedIdx;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDisplay = new weldaVo.iwObjects.CustomLabel();
            this.lblLabel = new weldaVo.iwObjects.CustomLabel();
            this.rdButton1 = new System.Windows.Forms.RadioButton();
            this.rdButton2 = new System.Windows.Forms.RadioButton();
            this.rdButton3 = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.IDCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.layoutPanel.AutoSize = true;
            this.layoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.layoutPanel.MaximumSize = new System.Drawing.Size(500, 0);
            this.layoutPanel.WrapContents = false;
            this.buttonLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLayoutPanel.Size = new System.Drawing.Size(500, 60);
            this.buttonLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonLayoutPanel.WrapContents = false;
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.MaximumSize = new System.Drawing.Size(460, 0);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(460, 120);
            this.lblDisplay.TabIndex = 0;
            this.lblDisplay.Margin = new System.Windows.Forms.Padding(20);
            this.lblDisplay.IsAccessible = true;

            this.lblLabel.AutoSize = true;
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(160, 25);
            this.lblLabel.TabIndex = 1;
            this.lblLabel.Text = "Do you want to:";
            this.lblLabel.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.lblLabel.IsAccessible = true;
            // 
            // rdButton1
            // 
            this.rdButton1.AutoSize = true;
            this.rdButton1.Checked = true;
            this.rdButton1.Name = "rdButton1";
            this.rdButton1.Size = new System.Drawing.Size(236, 29);
            this.rdButton1.TabIndex = 2;
            this.rdButton1.TabStop = true;
            this.rdButton1.Text = "Replace existing file";
            this.rdButton1.UseVisualStyleBackColor = true;
            this.rdButton1.Margin = new System.Windows.Forms.Padding(40, 0, 20, 15);
            // 
            // rdButton2
            // 
            this.rdButton2.AutoSize = true;
            this.rdButton2.Name = "rdButton2";
            this.rdButton2.Size = new System.Drawing.Size(300, 29);
            this.rdButton2.TabIndex = 3;
            this.rdButton2.Text = "Open with a different name";
            this.rdButton2.UseVisualStyleBackColor = true;
            this.rdButton2.Margin = new System.Windows.Forms.Padding(40, 0, 20, 15);
            // 
            // rdButton3
            // 
            this.rdButton3.AutoSize = true;
            this.rdButton3.Name = "rdButton3";
            this.rdButton3.Size = new System.Drawing.Size(27, 26);
            this.rdButton3.TabIndex = 4;
            this.rdButton3.UseVisualStyleBackColor = true;
            this.rdButton3.Visible = false;
            this.rdButton3.Margin = new System.Windows.Forms.Padding(40, 0, 20, 20);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(115, 40);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            // 
            // IDCancel
            // 
            this.IDCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.IDCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCancel.Name = "IDCancel";
            this.IDCancel.Size = new System.Drawing.Size(115, 40);
            this.IDCancel.TabIndex = 6;
            this.IDCancel.Text = "Cancel";
            this.IDCancel.UseVisualStyleBackColor = true;
            this.IDCancel.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            // 
            // frmExistingFile
            // 
            this.AutoSize = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(500, 420);
            this.buttonLayoutPanel.Controls.Add(this.IDCancel);
            this.buttonLayoutPanel.Controls.Add(this.btnOK);
            this.layoutPanel.Controls.Add(this.lblDisplay);
            this.layoutPanel.Controls.Add(this.lblLabel);
            this.layoutPanel.Controls.Add(this.rdButton1);
            this.layoutPanel.Controls.Add(this.rdButton2);
            this.layoutPanel.Controls.Add(this.rdButton3);
            this.layoutPanel.Controls.Add(this.buttonLayoutPanel);
            this.Controls.Add(this.layoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExistingFile";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "weldaVo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
