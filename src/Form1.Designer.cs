namespace WindowsFormsApplication1
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxIp = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.bCreateServer = new System.Windows.Forms.Button();
            this.bConnect = new System.Windows.Forms.Button();
            this.serverTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // textBoxIp
            // 
            this.textBoxIp.Location = new System.Drawing.Point(12, 12);
            this.textBoxIp.Name = "textBoxIp";
            this.textBoxIp.Size = new System.Drawing.Size(166, 22);
            this.textBoxIp.TabIndex = 0;
            this.textBoxIp.Text = "127.0.0.1";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(184, 12);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(80, 22);
            this.textBoxPort.TabIndex = 1;
            this.textBoxPort.Text = "6543";
            // 
            // bCreateServer
            // 
            this.bCreateServer.Location = new System.Drawing.Point(12, 40);
            this.bCreateServer.Name = "bCreateServer";
            this.bCreateServer.Size = new System.Drawing.Size(124, 34);
            this.bCreateServer.TabIndex = 2;
            this.bCreateServer.Text = "Create server";
            this.bCreateServer.UseVisualStyleBackColor = true;
            this.bCreateServer.Click += new System.EventHandler(this.bCreateServer_Click);
            // 
            // bConnect
            // 
            this.bConnect.Location = new System.Drawing.Point(140, 40);
            this.bConnect.Name = "bConnect";
            this.bConnect.Size = new System.Drawing.Size(124, 34);
            this.bConnect.TabIndex = 3;
            this.bConnect.Text = "Connect";
            this.bConnect.UseVisualStyleBackColor = true;
            this.bConnect.Click += new System.EventHandler(this.bConnect_Click);
            // 
            // serverTimer
            // 
            this.serverTimer.Tick += new System.EventHandler(this.serverTimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 86);
            this.Controls.Add(this.bConnect);
            this.Controls.Add(this.bCreateServer);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.textBoxIp);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxIp;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Button bCreateServer;
        private System.Windows.Forms.Button bConnect;
        private System.Windows.Forms.Timer serverTimer;
    }
}
