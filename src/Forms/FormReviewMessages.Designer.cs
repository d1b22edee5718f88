namespace UCBroadcastMessageTool.Forms
{
    partial class FormReviewMessages
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReviewMessages));
            this.labelMessageRecipients = new System.Windows.Forms.Label();
            this.labelBroadcastMessagesOnServer = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonDeleteMessage = new System.Windows.Forms.Button();
            this.buttonPlayMessage = new System.Windows.Forms.Button();
            this.button_ExitMain = new System.Windows.Forms.Button();
            this.gridMessageRecipients = new CustomDataGridView();
            this.gridMessages = new CustomDataGridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gridMessageRecipients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMessageRecipients
            // 
            this.labelMessageRecipients.AutoSize = true;
            this.labelMessageRecipients.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessageRecipients.Location = new System.Drawing.Point(12, 233);
            this.labelMessageRecipients.Name = "labelMessageRecipients";
            this.labelMessageRecipients.Size = new System.Drawing.Size(125, 13);
            this.labelMessageRecipients.TabIndex = 84;
            this.labelMessageRecipients.Text = "Message Recipients:";
            // 
            // labelBroadcastMessagesOnServer
            // 
            this.labelBroadcastMessagesOnServer.AutoSize = true;
            this.labelBroadcastMessagesOnServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBroadcastMessagesOnServer.Location = new System.Drawing.Point(12, 14);
            this.labelBroadcastMessagesOnServer.Name = "labelBroadcastMessagesOnServer";
            this.labelBroadcastMessagesOnServer.Size = new System.Drawing.Size(187, 13);
            this.labelBroadcastMessagesOnServer.TabIndex = 87;
            this.labelBroadcastMessagesOnServer.Text = "Broadcast Messages on Server:";
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExport.Image = global::UCBroadcastMessageTool.Properties.Resources.script_editor_24;
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExport.Location = new System.Drawing.Point(15, 483);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(83, 30);
            this.buttonExport.TabIndex = 92;
            this.buttonExport.Text = "Export   ";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.ButtonExport_Click);
            // 
            // buttonDeleteMessage
            // 
            this.buttonDeleteMessage.Image = global::UCBroadcastMessageTool.Properties.Resources.less_24;
            this.buttonDeleteMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDeleteMessage.Location = new System.Drawing.Point(104, 189);
            this.buttonDeleteMessage.Name = "buttonDeleteMessage";
            this.buttonDeleteMessage.Size = new System.Drawing.Size(83, 30);
            this.buttonDeleteMessage.TabIndex = 91;
            this.buttonDeleteMessage.Text = "Delete  ";
            this.buttonDeleteMessage.UseVisualStyleBackColor = true;
            this.buttonDeleteMessage.Click += new System.EventHandler(this.ButtonDeleteMessage_Click);
            // 
            // buttonPlayMessage
            // 
            this.buttonPlayMessage.Image = global::UCBroadcastMessageTool.Properties.Resources.microphoneb_24;
            this.buttonPlayMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPlayMessage.Location = new System.Drawing.Point(15, 189);
            this.buttonPlayMessage.Name = "buttonPlayMessage";
            this.buttonPlayMessage.Size = new System.Drawing.Size(83, 30);
            this.buttonPlayMessage.TabIndex = 90;
            this.buttonPlayMessage.Text = "Play  ";
            this.buttonPlayMessage.UseVisualStyleBackColor = true;
            this.buttonPlayMessage.Click += new System.EventHandler(this.ButtonPlayMessage_Click);
            // 
            // button_ExitMain
            // 
            this.button_ExitMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ExitMain.Image = global::UCBroadcastMessageTool.Properties.Resources.x_24;
            this.button_ExitMain.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_ExitMain.Location = new System.Drawing.Point(739, 483);
            this.button_ExitMain.Name = "button_ExitMain";
            this.button_ExitMain.Size = new System.Drawing.Size(83, 30);
            this.button_ExitMain.TabIndex = 89;
            this.button_ExitMain.Text = "E&xit  ";
            this.button_ExitMain.UseVisualStyleBackColor = true;
            this.button_ExitMain.Click += new System.EventHandler(this.Button_ExitMain_Click);
            // 
            // gridMessageRecipients
            // 
            this.gridMessageRecipients.AllowUserToAddRows = false;
            this.gridMessageRecipients.AllowUserToDeleteRows = false;
            this.gridMessageRecipients.AllowUserToResizeColumns = false;
            this.gridMessageRecipients.AllowUserToResizeRows = false;
            this.gridMessageRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridMessageRecipients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gridMessageRecipients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridMessageRecipients.Location = new System.Drawing.Point(12, 249);
            this.gridMessageRecipients.MultiSelect = false;
            this.gridMessageRecipients.Name = "gridMessageRecipients";
            this.gridMessageRecipients.ReadOnly = true;
            this.gridMessageRecipients.RowHeadersVisible = false;
            this.gridMessageRecipients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMessageRecipients.ShowEditingIcon = false;
            this.gridMessageRecipients.Size = new System.Drawing.Size(807, 228);
            this.gridMessageRecipients.TabIndex = 88;
            // 
            // gridMessages
            // 
            this.gridMessages.AllowUserToAddRows = false;
            this.gridMessages.AllowUserToDeleteRows = false;
            this.gridMessages.AllowUserToResizeColumns = false;
            this.gridMessages.AllowUserToResizeRows = false;
            this.gridMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridMessages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gridMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridMessages.Location = new System.Drawing.Point(15, 30);
            this.gridMessages.MultiSelect = false;
            this.gridMessages.Name = "gridMessages";
            this.gridMessages.ReadOnly = true;
            this.gridMessages.RowHeadersVisible = false;
            this.gridMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMessages.ShowEditingIcon = false;
            this.gridMessages.Size = new System.Drawing.Size(807, 153);
            this.gridMessages.TabIndex = 85;
            this.gridMessages.SelectionChanged += new System.EventHandler(this.GridMessages_SelectionChanged);
            // 
            // FormReviewMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 525);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonDeleteMessage);
            this.Controls.Add(this.buttonPlayMessage);
            this.Controls.Add(this.button_ExitMain);
            this.Controls.Add(this.gridMessageRecipients);
            this.Controls.Add(this.labelBroadcastMessagesOnServer);
            this.Controls.Add(this.gridMessages);
            this.Controls.Add(this.labelMessageRecipients);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(482, 392);
            this.Name = "FormReviewMessages";
            this.Text = "Broadcast Message Review";
            this.Load += new System.EventHandler(this.FormReviewMessages_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridMessageRecipients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMessages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label labelMessageRecipients;
        private CustomDataGridView gridMessages;
        internal System.Windows.Forms.Label labelBroadcastMessagesOnServer;
        private CustomDataGridView gridMessageRecipients;
        private System.Windows.Forms.Button button_ExitMain;
        private System.Windows.Forms.Button buttonPlayMessage;
        private System.Windows.Forms.Button buttonDeleteMessage;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
