namespace AlmeRa
{
    partial class AlmeRaProps
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.grpChannelCustom.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.grpVideoEncoding.SuspendLayout();
            this.grpAudioEncoding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlBwTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).BeginInit();
            this.pnlNConfigure.SuspendLayout();
            this.pnlNExtra.SuspendLayout();
            this.pnlNBuffer.SuspendLayout();
            this.pnlNResolution.SuspendLayout();
            this.pnlNPreset.SuspendLayout();
            this.pnlNMaxKeyint.SuspendLayout();
            this.pnlNQuality.SuspendLayout();
            this.pnlStrictCBR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).BeginInit();
            this.flpStreamDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).BeginInit();
            this.pnlNFPS.SuspendLayout();
            this.grpNetworkConnection.SuspendLayout();
            this.flpMultitrack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).BeginInit();
            this.SuspendLayout();
            // 
            // grpChannelCustom
            // 
            this.grpChannelCustom.Location = new System.Drawing.Point(71, 12);
            this.grpChannelCustom.Margin = new System.Windows.Forms.Padding(4);
            this.grpChannelCustom.Padding = new System.Windows.Forms.Padding(4);
            // 
            // cboFlashUserAgent2
            // 
            this.cboFlashUserAgent2.Margin = new System.Windows.Forms.Padding(2);
            // 
            // lblIngest
            // 
            this.lblIngest.Location = new System.Drawing.Point(500, 91);
            this.lblIngest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // cboIngest
            // 
            this.cboIngest.Location = new System.Drawing.Point(500, 95);
            this.cboIngest.Margin = new System.Windows.Forms.Padding(4);
            this.cboIngest.Size = new System.Drawing.Size(349, 21);
            // 
            // grpChannel
            // 
            this.grpChannel.Margin = new System.Windows.Forms.Padding(5);
            this.grpChannel.Padding = new System.Windows.Forms.Padding(5);
            this.grpChannel.Size = new System.Drawing.Size(519, 90);
            // 
            // chkRecordStream
            // 
            this.chkRecordStream.Location = new System.Drawing.Point(68, 283);
            this.chkRecordStream.Margin = new System.Windows.Forms.Padding(5);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(515, 377);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(434, 377);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.TabIndex = 10;
            // 
            // lblStreamChannel
            // 
            this.lblStreamChannel.Size = new System.Drawing.Size(85, 21);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(90, 19);
            this.txtUsername.Size = new System.Drawing.Size(425, 20);
            this.txtUsername.Validated += new System.EventHandler(this.UsernameOrPasswordValidated);
            // 
            // lblLiveUsername
            // 
            this.lblLiveUsername.Size = new System.Drawing.Size(85, 20);
            this.lblLiveUsername.Text = "API Username:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(90, 42);
            this.txtPassword.Size = new System.Drawing.Size(425, 20);
            this.txtPassword.Validated += new System.EventHandler(this.UsernameOrPasswordValidated);
            // 
            // lblLivePassword
            // 
            this.lblLivePassword.Size = new System.Drawing.Size(85, 20);
            // 
            // cboStreamChannel
            // 
            this.cboStreamChannel.Location = new System.Drawing.Point(90, 65);
            this.cboStreamChannel.Margin = new System.Windows.Forms.Padding(5);
            this.cboStreamChannel.Size = new System.Drawing.Size(330, 21);
            this.cboStreamChannel.SelectedIndexChanged += new System.EventHandler(this.cboStreamChannel_SelectedIndexChanged);
            // 
            // grpVideoEncoding
            // 
            this.grpVideoEncoding.Location = new System.Drawing.Point(71, 108);
            this.grpVideoEncoding.Margin = new System.Windows.Forms.Padding(5);
            this.grpVideoEncoding.Padding = new System.Windows.Forms.Padding(5);
            // 
            // grpAudioEncoding
            // 
            this.grpAudioEncoding.Location = new System.Drawing.Point(71, 180);
            this.grpAudioEncoding.Margin = new System.Windows.Forms.Padding(5);
            this.grpAudioEncoding.Padding = new System.Windows.Forms.Padding(5);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AlmeRa.Properties.Resources.almera_properties_window_icon;
            this.pictureBox1.Location = new System.Drawing.Point(3, 10);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            // 
            // lnkSignUpHere
            // 
            this.lnkSignUpHere.LinkArea = new System.Windows.Forms.LinkArea(0, 37);
            this.lnkSignUpHere.Location = new System.Drawing.Point(70, 347);
            this.lnkSignUpHere.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lnkSignUpHere.Size = new System.Drawing.Size(199, 13);
            this.lnkSignUpHere.Tag = "https://app.almera.io/signup";
            this.lnkSignUpHere.Text = "No AlmeRa account? Sign up here.";
            // 
            // pnlBwTest
            // 
            this.pnlBwTest.Location = new System.Drawing.Point(423, 65);
            this.pnlBwTest.Size = new System.Drawing.Size(92, 21);
            this.pnlBwTest.TabIndex = 6;
            // 
            // lblTestBW
            // 
            this.lblTestBW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTestBW.Size = new System.Drawing.Size(92, 21);
            // 
            // txtnumBitrate
            // 
            this.txtnumBitrate.Margin = new System.Windows.Forms.Padding(4);
            // 
            // cboMode
            // 
            this.cboMode.Margin = new System.Windows.Forms.Padding(2);
            // 
            // cboAudioCodec
            // 
            this.cboAudioCodec.Margin = new System.Windows.Forms.Padding(2);
            // 
            // cboAudioBitrate
            // 
            this.cboAudioBitrate.Margin = new System.Windows.Forms.Padding(2);
            // 
            // cboAudioFormat
            // 
            this.cboAudioFormat.Margin = new System.Windows.Forms.Padding(2);
            // 
            // pnlMainBorder
            // 
            this.pnlMainBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMainBorder.Margin = new System.Windows.Forms.Padding(5);
            this.pnlMainBorder.Size = new System.Drawing.Size(525, 267);
            // 
            // numMaxBitrate
            // 
            this.numMaxBitrate.Margin = new System.Windows.Forms.Padding(5);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(478, 283);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // numMaxBitrate2
            // 
            this.numMaxBitrate2.Margin = new System.Windows.Forms.Padding(5);
            // 
            // cboCodec1
            // 
            this.cboCodec1.Margin = new System.Windows.Forms.Padding(2);
            // 
            // flpStreamDelay
            // 
            this.flpStreamDelay.Location = new System.Drawing.Point(65, 322);
            this.flpStreamDelay.Margin = new System.Windows.Forms.Padding(5);
            // 
            // grpNetworkConnection
            // 
            this.grpNetworkConnection.Location = new System.Drawing.Point(71, 229);
            this.grpNetworkConnection.Margin = new System.Windows.Forms.Padding(5);
            this.grpNetworkConnection.Padding = new System.Windows.Forms.Padding(5);
            // 
            // cboAdapter
            // 
            this.cboAdapter.Margin = new System.Windows.Forms.Padding(2);
            // 
            // btnDeleteChannel
            // 
            this.btnDeleteChannel.Location = new System.Drawing.Point(70, 381);
            this.btnDeleteChannel.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteChannel.TabIndex = 9;
            // 
            // flpMultitrack
            // 
            this.flpMultitrack.Location = new System.Drawing.Point(86, 303);
            // 
            // AlmeRaProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(602, 421);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "AlmeRaProps";
            this.RequiresLogin = true;
            this.SelectFlashUserAgent = false;
            this.SignUpLinkText = "No AlmeRa account? Sign up here.";
            this.SignUpLinkUrl = "https://app.almera.io/signup";
            this.Text = "AlmeRa Properties";
            this.grpChannelCustom.ResumeLayout(false);
            this.grpChannelCustom.PerformLayout();
            this.grpChannel.ResumeLayout(false);
            this.grpChannel.PerformLayout();
            this.grpVideoEncoding.ResumeLayout(false);
            this.grpVideoEncoding.PerformLayout();
            this.grpAudioEncoding.ResumeLayout(false);
            this.grpAudioEncoding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlBwTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).EndInit();
            this.pnlNConfigure.ResumeLayout(false);
            this.pnlNExtra.ResumeLayout(false);
            this.pnlNExtra.PerformLayout();
            this.pnlNBuffer.ResumeLayout(false);
            this.pnlNBuffer.PerformLayout();
            this.pnlNResolution.ResumeLayout(false);
            this.pnlNResolution.PerformLayout();
            this.pnlNPreset.ResumeLayout(false);
            this.pnlNPreset.PerformLayout();
            this.pnlNMaxKeyint.ResumeLayout(false);
            this.pnlNMaxKeyint.PerformLayout();
            this.pnlNQuality.ResumeLayout(false);
            this.pnlNQuality.PerformLayout();
            this.pnlStrictCBR.ResumeLayout(false);
            this.pnlStrictCBR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).EndInit();
            this.flpStreamDelay.ResumeLayout(false);
            this.flpStreamDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).EndInit();
            this.pnlNFPS.ResumeLayout(false);
            this.pnlNFPS.PerformLayout();
            this.grpNetworkConnection.ResumeLayout(false);
            this.grpNetworkConnection.PerformLayout();
            this.flpMultitrack.ResumeLayout(false);
            this.flpMultitrack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
