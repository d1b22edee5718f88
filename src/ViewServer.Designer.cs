using System.ComponentModel;
using System.Windows.Forms;

namespace UCBroadcastMessageTool
{
    partial class ViewServer
    {
        IContainer components;
        Button button_OK;
        TextBox textBox_Password;
        TextBox textBox_UserName;
        TextBox textBox_ServerIPFQDN;
        Label label3;
        Label label2;
        Label label1;

        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

        void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ViewServer));
            this.button_OK = new System.Windows.Forms.Button();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.textBox_ServerIPFQDN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.button_OK.Location = new System.Drawing.Point(250, 85);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);

            this.textBox_Password.Enabled = false;
            this.textBox_Password.Location = new System.Drawing.Point(116, 59);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(184, 20);
            this.textBox_Password.TabIndex = 9;

            this.textBox_UserName.Enabled = false;
            this.textBox_UserName.Location = new System.Drawing.Point(116, 33);
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(184, 20);
            this.textBox_UserName.TabIndex = 7;

            this.textBox_ServerIPFQDN.Enabled = false;
            this.textBox_ServerIPFQDN.Location = new System.Drawing.Point(116, 7);
            this.textBox_ServerIPFQDN.Name = "textBox_ServerIPFQDN";
            this.textBox_ServerIPFQDN.Size = new System.Drawing.Size(184, 20);
            this.textBox_ServerIPFQDN.TabIndex = 6;

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(54, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Password:";

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Username:";

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Server IP or FQDN:";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 110);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.textBox_UserName);
            this.Controls.Add(this.textBox_ServerIPFQDN);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_OK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewServer";
            this.Text = "ViewServer";
            Load += new System.EventHandler(this.ViewServer_Load);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
