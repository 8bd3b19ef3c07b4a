/*
 * Runs the properties form for this streaming service: it checks credentials and the channel
 * selection, splits the selected channel's pipe-joined value into channel settings, and sets the
 * bitrate controls from it. The form owns an AlmeRaAuth built over itself. Editing the username or
 * password marks the channel list for refetch when the values differ from those stored on that
 * object, and a failed fetch shows a message and empties the channel combo box. The video-encoding
 * dialog hook keeps the dialog so its reset callback can size the buffers from the maximum
 * bitrate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SplitMediaLabs.Xsplit.AddinFramework;
using XSplit.ControlLibrary;

namespace AlmeRa
{
    public partial class AlmeRaProps : SplitMediaLabs.StreamingSdk.ChannelPropsForm1
    {
        /// <summary>
        /// ServiceName is the internal name of this online service.
        /// </summary>
        public static string
            ServiceName = "AlmeRa";

        public override Guid _serviceId
        {
            get
            {
                return new Guid("0E643811-DF0D-47E5-A632-8391D218FF97");
            }
        }

        /// <summary>
        /// MenuName is the display name of this online service.
        /// </summary>
        public static string
            MenuName = "AlmeRa";

        /// <summary>
        /// This is the icon for this online service.
        /// </summary>
        public static Bitmap
            ServiceIcon = Properties.Resources.almera_menu_icon;

        /// <summary>
        /// This is the same object as StreamAuth, kept with its own type so its Username and
        /// Password can be compared.
        /// </summary>
        AlmeRaAuth auth;

        public AlmeRaProps()
        {
            InitializeComponent();
            _serviceName = ServiceName;

            if (DesignMode) { return; }

            // Detaches the base username handler, because UsernameOrPasswordValidated, which the
            // designer wires to both text boxes, calls it itself after trimming and catches its
            // exceptions.
            txtUsername.Validated -= txtUsername_Validated;

            this.StreamAuth
                = auth
                = new AlmeRaAuth(this);
        }

        protected override void FetchChannels2()
        {
            try
            {
                // Any exception from the base fetch is logged and shown as one message instead of
                // propagating.
                base.FetchChannels2();
            }
            catch (Exception ex)
            {
                Utils.WriteToDebugView(ex.ToString());
                Utils.LogException(ex);
                frmMessageBox.Show(GetLocalizedText("msgInvalidCredentials"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Clear out the datasource or else binding to the control will fail
                cboStreamChannel.DataSource = null;
                cboStreamChannel.Items.Clear();
            }
        }

        protected override bool OnBeforeValidate(bool isBwTesting)
        {
            // The checks run in order (username, password, then a non-null, non-empty selected
            // value) and stop at the first failure, so only one message appears.
            if (string.IsNullOrEmpty(txtUsername.Text))
            {
                frmMessageBox.Show(GetLocalizedText("msgEmailEmpty"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if (string.IsNullOrEmpty(txtPassword.Text))
            {
                frmMessageBox.Show(GetLocalizedText("msgPasswordEmpty"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if (cboStreamChannel.SelectedValue == null)
            {
                frmMessageBox.Show(string.Format(GetLocalizedText("StreamChannelIsEmpty"), MenuName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if (string.IsNullOrEmpty(cboStreamChannel.SelectedValue.ToString()))
            {
                frmMessageBox.Show(string.Format(GetLocalizedText("StreamChannelIsEmpty"), MenuName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        protected override void OnBeforeSave()
        {
            if (cboStreamChannel.SelectedValue != null)
            {
                // Splits the six-field value built in AlmeRaAuth.GetChannels: index 0 becomes
                // RtmpUrl, 1 becomes StreamName, 2 becomes Link, and 5 becomes the channel name
                // that GetRtmp later queries.
                string[] strValue = cboStreamChannel.SelectedValue.ToString().Split(new[] { "|" }, StringSplitOptions.None);
                this.Channel.RtmpUrl = strValue[0];
                this.Channel.StreamName = strValue[1];
                this.Channel.Link = strValue[2];
                this.Channel.Name = strValue[5];
            }
        }

        protected override void Save()
        {
            if (cboStreamChannel.SelectedValue == null || cboStreamChannel.SelectedValue.ToString() == null)
            {
                frmMessageBox.Show(GetLocalizedText("msgGeneralWebApiError"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            base.Save();
        }

        protected override void OnAfterSave()
        {
            if (cboStreamChannel.SelectedValue != null)
            {
                if (string.IsNullOrEmpty(cboStreamChannel.SelectedValue.ToString()))
                {
                    return;
                }

                string[] strValue = cboStreamChannel.SelectedValue.ToString().Split(new[] { "|" }, StringSplitOptions.None);
                this.Channel.Link = strValue[2];
            }
        }

        private void UsernameOrPasswordValidated(object sender, EventArgs e)
        {
            // Trimming writes Text, so programmaticChange is raised only for those writes and then
            // restored rather than cleared, which keeps any outer setting.
            var saved = programmaticChange;
            programmaticChange = true;
            txtUsername.Text = txtUsername.Text.Trim();
            txtPassword.Text = txtPassword.Text.Trim();
            programmaticChange = saved;

            if (txtUsername.Text.Length > 0)
            {
                // A refetch is requested only when both trimmed fields are non-empty and differ
                // from the credentials last copied onto auth.
                if (auth.Username != txtUsername.Text || auth.Password != txtPassword.Text)
                {
                    if (txtUsername.Text.Length > 0 && txtPassword.Text.Length > 0)
                    {
                        fetchChannels = true;
                    }
                }
            }

            try
            {
                base.txtUsername_Validated(sender, e);
            }
            catch (Exception)
            {
                // Clear out the datasource or else binding to the control will fail
                cboStreamChannel.DataSource = null;
                cboStreamChannel.Items.Clear();
            }
        }

        protected override bool UseKbitAudioRate
        {
            get { return true; }
        }

        protected override void OnBeforeFixChannelSettings(bool isEditing)
        {
            base.OnBeforeFixChannelSettings(isEditing);

            // After the base logic runs, pre-installed channels are reset to ChannelDefaults2
            // every time settings are fixed.
            if (Channel != null && Channel.IsPreInstalled)
            {
                Channel.CopyFrom2(ChannelDefaults2);
            }
        }

        VideoEncodingConfig custVec;
        protected override void OnVideoEncodingConfigBeforeShowDialog(VideoEncodingConfig vec)
        {
            base.OnVideoEncodingConfigBeforeShowDialog(vec);
            // Keeps the dialog because the callback receives only a flag and still needs the
            // dialog's buffer fields.
            vec.AfterInitFields = OnAfterInitFields;
            custVec = vec;
        }

        void OnAfterInitFields(bool reset)
        {
            if (reset)
            {
                // On reset, both buffer fields become the maximum bitrate times
                // MaxBitrateToBufferSizeMultiplier, e.g. 2500 with a multiplier of 2 gives 5000.
                custVec.numBuffer.Value =
                    custVec.numBuffer2.Value =
                    numMaxBitrate2.Value * MaxBitrateToBufferSizeMultiplier;
            }
        }

        private void cboStreamChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as ComboBox).SelectedValue == null) return;
            string[] strValue = cboStreamChannel.SelectedValue.ToString().Split(new[] { "|" }, StringSplitOptions.None);
            // Fields 3 and 4 hold the stream and audio bitrates. decimal.Parse throws on a
            // non-number, and a Value outside a control's range throws.
            string strMaxBitrate = strValue[3];
            string strAudioBitrate = strValue[4];

            numMaxBitrate.Value = numMaxBitrate2.Value = decimal.Parse(strMaxBitrate);

            if (cboAudioBitrate.Items.Count > 0)
            {
                // FindString matches by prefix and returns -1 when nothing matches, which selects
                // the first item. On a match, an unlicensed host gets fixed text instead of the
                // matched item.
                var index = cboAudioBitrate.FindString(strAudioBitrate);
                if (index == -1)
                {
                    cboAudioBitrate.SelectedItem = cboAudioBitrate.Items[0];
                    return;
                }

                if (Host.HasLicense() == false)
                {
                    cboAudioBitrate.Text = "96";
                    return;
                }

                cboAudioBitrate.SelectedItem = cboAudioBitrate.Items[index];
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the image, detaches both validation handlers and the auth object, then runs
            // the base disposal.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }

            txtUsername.Validated -= UsernameOrPasswordValidated;
            txtPassword.Validated -= UsernameOrPasswordValidated;

            this.StreamAuth = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
