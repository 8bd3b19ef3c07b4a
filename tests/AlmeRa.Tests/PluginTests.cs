using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlmeRa.Tests
{
    public class PluginTests
    {
        /// <summary>Opens the plug-in's dialog on a channel as the host does.</summary>
        internal static AlmeRaProps Open(Channel channel)
        {
            // LoadChannel runs before Show, so the plug-in adjusts the channel before display.
            // Show is not modal, so the test keeps control.
            var props = new AlmeRaProps();
            props.LoadChannel(channel, false);
            props.Show();
            return props;
        }

        /// <summary>What the host's message boxes said while the action ran.</summary>
        internal static string Messages(Action action)
        {
            var saved = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // finally restores Console.Out even if the action throws.
            try { action(); }
            finally { Console.SetOut(saved); }
            return output.ToString();
        }

        [Fact]
        public void PluginRegistersAsAnOutput()
        {
            // The host finds outputs the same way: a ChannelPropsForm1 subclass whose static
            // ServiceName, MenuName and ServiceIcon fields it reads.
            var output = typeof(AlmeRaProps).Assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(ChannelPropsForm1)));
            Assert.Equal("AlmeRa", output.GetField("ServiceName").GetValue(null));
            Assert.Equal("AlmeRa", output.GetField("MenuName").GetValue(null));
            Assert.Equal(16, ((System.Drawing.Bitmap)output.GetField("ServiceIcon").GetValue(null)).Width);
            using (var props = (ChannelPropsForm1)Activator.CreateInstance(output))
                Assert.Equal(new Guid("0E643811-DF0D-47E5-A632-8391D218FF97"), props._serviceId);
        }

        [Fact]
        public void PropertiesDialogOpensWithItsIconAndClosesCleanly()
        {
            var props = Open(new Channel());
            Assert.Equal(64, props.pictureBox1.Image.Width);
            Assert.Equal("API Username:", props.lblLiveUsername.Text);
            Assert.Equal("https://app.almera.io/signup", props.SignUpLinkUrl);
            props.Close();
            props.Dispose();
            Assert.True(props.IsDisposed);
            // After Dispose, the plug-in has released its icon image and its StreamAuth.
            Assert.Null(props.pictureBox1.Image);
            Assert.Null(props.StreamAuth);
        }

        [Fact]
        public void OkWithEmptyFieldsKeepsTheDialog()
        {
            using (var props = Open(new Channel()))
            {
                // Each click stops at the first missing field, so filling one field at a time
                // walks through the username, password and channel messages.
                Assert.Contains("Please enter your username.", Messages(props.btnOK.PerformClick));
                props.txtUsername.Text = "demo";
                Assert.Contains("Please enter your password.", Messages(props.btnOK.PerformClick));
                props.txtPassword.Text = "secret";
                Assert.Contains("Please choose a AlmeRa channel.", Messages(props.btnOK.PerformClick));
                Assert.NotEqual(DialogResult.OK, props.DialogResult);
            }
        }

        [Fact]
        public void VideoEncodingResetSetsBuffersFromMaxBitrate()
        {
            using (var props = Open(new Channel { BufferSize = 100 }))
            {
                props.numMaxBitrate2.Value = 3000;
                props.btnVideoEncoding.PerformClick();
                // vec.Show(this) makes the encoding dialog owned by props, which is how it is
                // found here.
                var vec = (VideoEncodingConfig)props.OwnedForms.Single();
                Assert.Equal(100, vec.numBuffer.Value);
                vec.btnReset.PerformClick();
                // 6000 is the 3000 max bitrate times two.
                Assert.Equal(6000, vec.numBuffer.Value);
                Assert.Equal(6000, vec.numBuffer2.Value);
                vec.Close();
            }
        }

        [Fact]
        public void PreInstalledChannelTakesTheServiceDefaults()
        {
            var preInstalled = new Channel { IsPreInstalled = true, MaxBitrate = 900, BufferSize = 900 };
            var own = new Channel { MaxBitrate = 900, BufferSize = 900 };
            // Opening is enough: the defaults are applied during LoadChannel. The values 2500 and
            // 5000 match the SDK's ChannelDefaults2.
            Open(preInstalled).Dispose();
            Open(own).Dispose();
            Assert.Equal(2500, preInstalled.MaxBitrate);
            Assert.Equal(5000, preInstalled.BufferSize);
            Assert.Equal(900, own.MaxBitrate);
            Assert.Equal(900, own.BufferSize);
        }
    }
}
