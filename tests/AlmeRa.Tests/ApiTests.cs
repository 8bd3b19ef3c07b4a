using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;
using Xunit;
using static AlmeRa.Tests.PluginTests;

namespace AlmeRa.Tests
{
    /// <summary>Tests that talk to the AlmeRa API, here its stand-in on a free loopback port.</summary>
    public class ApiTests
    {
        /// <summary>
        /// One temp file is shared by the server and every test, so tests change the data by
        /// rewriting this path.
        /// </summary>
        static readonly string data = Path.GetTempFileName();

        static ApiTests()
        {
            // Port 0 lets the OS pick a free port, and the probe is stopped so the HttpListener
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Environment.SetEnvironmentVariable("ALMERA_API_URL", address + "api2");
            AlmeRaApi.Program.Start(address, data);
        }

        public ApiTests()
        {
            // xUnit makes a new instance per test, so this restores the READY data that the
            // streaming test rewrites to LIVE.
            File.Copy("users.json", data, true);
        }

        static AlmeRaProps LogIn(Channel channel, string password = "demo-pass")
        {
            var props = Open(channel);
            props.txtUsername.Text = "demo";
            props.txtPassword.Text = password;
            // Raises the text boxes' Validated events, which reach txtUsername_Validated and the
            // channel fetch.
            props.ValidateChildren();
            return props;
        }

        [Fact]
        public void CredentialsListOneEntryPerStreamOfEachReadyChannel()
        {
            using (var props = Open(new Channel()))
            {
                props.txtUsername.Text = "demo";
                // With the password still empty, validation shows no message and lists no
                // channels.
                Assert.Equal("", Messages(() => props.ValidateChildren()));
                Assert.Empty(props.cboStreamChannel.Items);

                props.txtPassword.Text = "demo-pass";
                props.ValidateChildren();
                Assert.Equal(new[] { "studio (1280x720; 2500kbps)", "studio (640x360; 800kbps)", "talk (854x480; 1200kbps)" },
                    props.cboStreamChannel.Items.Cast<object>().Select(props.cboStreamChannel.GetItemText));
            }
        }

        [Fact]
        public void WrongPasswordSaysInvalidCredentialsAndListsNothing()
        {
            AlmeRaProps props = null;
            Assert.Contains("Invalid username or password.", Messages(() => props = LogIn(new Channel(), "wrong")));
            Assert.Empty(props.cboStreamChannel.Items);
            props.Dispose();
        }

        [Fact]
        public void ChoosingAChannelSetsItsBitrates()
        {
            using (var props = LogIn(new Channel()))
            {
                // Index 1 is the 640x360 stream at 800 kbps, so both bitrate boxes take 800.
                props.cboStreamChannel.SelectedIndex = 1;
                Assert.Equal(800, props.numMaxBitrate.Value);
                Assert.Equal(800, props.numMaxBitrate2.Value);
                Assert.Equal("96", props.cboAudioBitrate.Text);

                Host.Licensed = true;
                // Host.Licensed is static, so finally resets it for later tests even if an
                // assertion fails.
                try
                {
                    props.cboStreamChannel.SelectedIndex = 0;
                    Assert.Equal("128", props.cboAudioBitrate.Text);
                    props.cboStreamChannel.SelectedIndex = 2;
                    Assert.Equal("64", props.cboAudioBitrate.Text);
                }
                finally { Host.Licensed = false; }
            }
        }

        [Fact]
        public void OkSavesTheChosenChannel()
        {
            var channel = new Channel();
            using (var props = LogIn(channel))
            {
                props.cboStreamChannel.SelectedIndex = 1;
                props.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, props.DialogResult);
            }
            // Checked after disposal, since Save writes into the Channel object that was passed to
            // LoadChannel.
            Assert.Equal("rtmp://ingest.example.com/live", channel.RtmpUrl);
            Assert.Equal("studio_360p", channel.StreamName);
            Assert.Equal("https://live.example.com/demo/studio", channel.Link);
            Assert.Equal("studio", channel.Name);
            Assert.Equal(800, channel.MaxBitrate);
        }

        [Fact]
        public void StreamingStartsOnlyWhileTheChannelIsLive()
        {
            StreamAuth auth;
            using (var props = LogIn(new Channel()))
            {
                props.btnOK.PerformClick();
                auth = props.StreamAuth;
            }
            var args = new StartStreamArgs();
            Assert.False(auth.GetRtmp(args));

            // READY becomes LIVE on the next request without a restart.
            File.WriteAllText(data, File.ReadAllText(data).Replace("\"READY\"", "\"LIVE\""));
            Assert.True(auth.GetRtmp(args));
            Assert.Equal("rtmp://ingest.example.com/live", args.RtmpUrl);
            Assert.Equal("studio_720p", args.StreamName);
            string rtmpUrl, streamName;
            Assert.True(auth.GetRtmp(out rtmpUrl, out streamName));
            Assert.Equal(args.StreamName, streamName);
        }
    }
}
