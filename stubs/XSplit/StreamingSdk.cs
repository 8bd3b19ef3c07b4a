// Stand-in for XSplit Broadcaster's SDK (SplitMediaLabs.StreamingSdk): the output properties dialog,
// its stream authorization and channel, with only the members the AlmeRa plug-in uses, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SplitMediaLabs.Xsplit.AddinFramework;

namespace SplitMediaLabs.StreamingSdk
{
    public class Channel
    {
        public string Name, Username, Password, RtmpUrl, StreamName, Link, AudioBitrate;
        public decimal MaxBitrate, BufferSize;
        public bool IsPreInstalled;

        public void CopyFrom2(Channel other)
        {
            MaxBitrate = other.MaxBitrate;
            BufferSize = other.BufferSize;
            AudioBitrate = other.AudioBitrate;
        }
    }

    public class StartStreamArgs
    {
        public string RtmpUrl, StreamName;
    }

    public class ShowMessageException : Exception
    {
        public ShowMessageException(string message) : base(message) { }
    }

    public abstract class StreamAuth
    {
        public Channel Channel;
        public string Username, Password;

        public abstract bool CheckRtmp();
        public abstract Dictionary<string, string> GetChannels();
        public abstract bool GetRtmp(out string rtmpUrl, out string streamName);
        public virtual bool GetRtmp(StartStreamArgs streamArgs) { return false; }
    }

    public class ChannelProps : Form { }

    public class ChannelPropsForm1 : ChannelProps
    {
        public GroupBox grpChannelCustom, grpChannel, grpVideoEncoding, grpAudioEncoding, grpNetworkConnection;
        public Label lblIngest, lblStreamChannel, lblLiveUsername, lblLivePassword, lblTestBW, lblVersion;
        public TextBox txtUsername, txtPassword, txtnumBitrate = new TextBox();
        public ComboBox cboFlashUserAgent2 = new ComboBox(), cboIngest = new ComboBox(), cboStreamChannel, cboMode,
            cboAudioCodec, cboAudioBitrate, cboAudioFormat, cboCodec1, cboAdapter;
        public NumericUpDown numMaxBitrate, numMaxBitrate2, numStreamDelay;
        public Button btnOK, btnCancel, btnDeleteChannel, btnVideoEncoding;
        public CheckBox chkRecordStream;
        public PictureBox pictureBox1, pictureBox2 = new PictureBox(), pbMultitrack;
        public LinkLabel lnkSignUpHere;
        public Panel pnlBwTest, pnlMainBorder = new Panel(), pnlNConfigure, pnlNExtra = new Panel(), pnlNBuffer = new Panel(),
            pnlNResolution = new Panel(), pnlNPreset = new Panel(), pnlNMaxKeyint = new Panel(), pnlNQuality = new Panel(),
            pnlStrictCBR = new Panel(), pnlNFPS = new Panel();
        public FlowLayoutPanel flpStreamDelay, flpMultitrack;

        public string _serviceName;
        public virtual Guid _serviceId { get { return Guid.Empty; } }
        public Channel Channel { get; private set; }
        public StreamAuth StreamAuth { get; set; }
        public bool RequiresLogin { get; set; }
        public bool SelectFlashUserAgent { get; set; }
        public string SignUpLinkText { get; set; }
        public string SignUpLinkUrl { get; set; }
        protected Channel ChannelDefaults2 { get; } = new Channel { MaxBitrate = 2500, BufferSize = 5000, AudioBitrate = "128" };
        protected bool programmaticChange, fetchChannels;
        protected virtual bool UseKbitAudioRate { get { return false; } }
        protected virtual decimal MaxBitrateToBufferSizeMultiplier { get { return 2; } }

        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "msgInvalidCredentials", "Invalid username or password." },
            { "msgEmailEmpty", "Please enter your username." },
            { "msgPasswordEmpty", "Please enter your password." },
            { "StreamChannelIsEmpty", "Please choose a {0} channel." },
            { "msgGeneralWebApiError", "The web service could not be reached." },
        };

        public ChannelPropsForm1()
        {
            pictureBox1 = Add<PictureBox>(this, null, 3, 10, 64);
            grpChannelCustom = Add<GroupBox>(this, null, 71, 12, 525, 96);
            grpChannel = Add<GroupBox>(grpChannelCustom, "Channel", 3, 3, 519);
            lblLiveUsername = Add<Label>(grpChannel, "Username:", 5, 19, 85);
            txtUsername = Add<TextBox>(grpChannel, null, 90, 19, 425);
            lblLivePassword = Add<Label>(grpChannel, "Password:", 5, 42, 85);
            txtPassword = Add<TextBox>(grpChannel, null, 90, 42, 425);
            txtPassword.UseSystemPasswordChar = true;
            lblStreamChannel = Add<Label>(grpChannel, "Channel:", 5, 65, 85);
            cboStreamChannel = Add<ComboBox>(grpChannel, null, 90, 65, 330);
            cboStreamChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            pnlBwTest = Add<Panel>(grpChannel, null, 423, 65, 92);
            lblTestBW = Add<Label>(pnlBwTest, "Test bandwidth", 0, 0, 92);
            lblIngest = new Label { Text = "Ingest:" };

            grpVideoEncoding = Add<GroupBox>(this, "Video encoding: codec, mode, max bitrate (kbps)", 71, 108, 525, 70);
            cboCodec1 = Add<ComboBox>(grpVideoEncoding, "x264", 8, 20, 70);
            cboMode = Add<ComboBox>(grpVideoEncoding, "CBR", 82, 20, 70);
            numMaxBitrate = Add<NumericUpDown>(grpVideoEncoding, null, 156, 20, 70);
            numMaxBitrate2 = Add<NumericUpDown>(grpVideoEncoding, null, 230, 20, 70);
            numMaxBitrate.Maximum = numMaxBitrate2.Maximum = 100000;
            pnlNConfigure = Add<Panel>(grpVideoEncoding, null, 304, 18, 100);
            btnVideoEncoding = Add<Button>(pnlNConfigure, "Configure...", 0, 0, 100);
            btnVideoEncoding.Click += ShowVideoEncodingConfig;

            grpAudioEncoding = Add<GroupBox>(this, "Audio encoding: codec, bitrate, format", 71, 180, 525, 46);
            cboAudioCodec = Add<ComboBox>(grpAudioEncoding, "AAC", 8, 18, 100);
            cboAudioBitrate = Add<ComboBox>(grpAudioEncoding, null, 112, 18, 100);
            foreach (var kbit in new[] { 64, 96, 128, 160, 192, 256 })
                cboAudioBitrate.Items.Add((UseKbitAudioRate ? kbit : kbit * 1000).ToString());
            cboAudioFormat = Add<ComboBox>(grpAudioEncoding, "44100 Hz stereo", 216, 18, 120);
            grpNetworkConnection = Add<GroupBox>(this, "Network connection", 71, 229, 525, 46);
            cboAdapter = Add<ComboBox>(grpNetworkConnection, "Default", 8, 18, 200);

            chkRecordStream = Add<CheckBox>(this, "Record stream", 68, 283, 150);
            lblVersion = Add<Label>(this, "1.0", 478, 283, 60);
            flpMultitrack = Add<FlowLayoutPanel>(this, null, 86, 303, 200, 18);
            pbMultitrack = Add<PictureBox>(flpMultitrack, null, 0, 0, 16, 16);
            flpStreamDelay = Add<FlowLayoutPanel>(this, null, 65, 322, 200, 24);
            numStreamDelay = Add<NumericUpDown>(flpStreamDelay, null, 0, 0, 60);
            lnkSignUpHere = Add<LinkLabel>(this, null, 70, 347, 199);
            lnkSignUpHere.AutoSize = true;
            btnDeleteChannel = Add<Button>(this, "Delete", 70, 381, 75);
            btnOK = Add<Button>(this, "OK", 434, 377, 75);
            btnOK.Click += (sender, e) =>
            {
                if (!OnBeforeValidate(false)) return;
                OnBeforeSave();
                Save();
            };
            btnCancel = Add<Button>(this, "Cancel", 515, 377, 75);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            txtUsername.Validated += txtUsername_Validated;
        }

        static T Add<T>(Control parent, string text, int x, int y, int width, int height = 23) where T : Control, new()
        {
            var control = new T { Text = text, Bounds = new System.Drawing.Rectangle(x, y, width, height) };
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>What the host does when it opens the dialog on a channel.</summary>
        public void LoadChannel(Channel channel, bool isEditing)
        {
            Channel = StreamAuth.Channel = channel;
            OnBeforeFixChannelSettings(isEditing);
            txtUsername.Text = channel.Username;
            txtPassword.Text = channel.Password;
            numMaxBitrate.Value = numMaxBitrate2.Value = channel.MaxBitrate;
            cboAudioBitrate.Text = channel.AudioBitrate;
        }

        public string GetLocalizedText(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }

        protected void txtUsername_Validated(object sender, EventArgs e)
        {
            if (!fetchChannels) return;
            fetchChannels = false;
            Channel.Username = StreamAuth.Username = txtUsername.Text;
            Channel.Password = StreamAuth.Password = txtPassword.Text;
            FetchChannels2();
        }

        protected virtual void FetchChannels2()
        {
            var channels = StreamAuth.GetChannels().ToList();
            cboStreamChannel.DisplayMember = "Key";
            cboStreamChannel.ValueMember = "Value";
            cboStreamChannel.DataSource = channels;
        }

        protected virtual bool OnBeforeValidate(bool isBwTesting) { return true; }

        protected virtual void OnBeforeSave() { }

        protected virtual void Save()
        {
            Channel.Username = txtUsername.Text;
            Channel.Password = txtPassword.Text;
            Channel.MaxBitrate = numMaxBitrate2.Value;
            Channel.AudioBitrate = cboAudioBitrate.Text;
            OnAfterSave();
            DialogResult = DialogResult.OK;
        }

        protected virtual void OnAfterSave() { }

        protected virtual void OnBeforeFixChannelSettings(bool isEditing) { }

        protected virtual void OnVideoEncodingConfigBeforeShowDialog(VideoEncodingConfig vec) { }

        void ShowVideoEncodingConfig(object sender, EventArgs e)
        {
            var vec = new VideoEncodingConfig();
            OnVideoEncodingConfigBeforeShowDialog(vec);
            vec.InitFields(Channel.BufferSize);
            vec.btnOK.Click += (s, a) => { Channel.BufferSize = vec.numBuffer.Value; vec.Close(); };
            vec.Show(this);
        }
    }
}
