// Stand-in for XSplit Broadcaster: does the host's part for an output plug-in. It loads the plug-in DLL
// named on its command line, lists the outputs it finds, opens the first one's properties dialog for a
// new channel, prints the saved channel, then starts streaming through the plug-in's StreamAuth.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;

namespace XSplit
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The plug-in's own dependencies load from its folder.
            var folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            var outputs = Assembly.LoadFrom(args[0]).GetTypes().Where(t => t.IsSubclassOf(typeof(ChannelPropsForm1)))
                .Select(t => (ChannelPropsForm1)Activator.CreateInstance(t)).ToList();
            foreach (var output in outputs)
            {
                Func<string, object> field = name => output.GetType().GetField(name).GetValue(null);
                var icon = (Image)field("ServiceIcon");
                Console.WriteLine("Output: {0} (service {1}, icon {2}x{3}, id {4})",
                    field("MenuName"), field("ServiceName"), icon.Width, icon.Height, output._serviceId);
            }

            var channel = new Channel();
            var props = outputs[0];
            props.LoadChannel(channel, false);
            if (props.ShowDialog() != DialogResult.OK)
            {
                Console.WriteLine("The properties dialog was cancelled.");
                return;
            }
            var auth = props.StreamAuth;
            props.Dispose();
            Console.WriteLine("Saved channel: name {0}, RTMP URL {1}, stream name {2}, link {3}, max bitrate {4} kbps, buffer {5}, audio bitrate {6}",
                channel.Name, channel.RtmpUrl, channel.StreamName, channel.Link, channel.MaxBitrate, channel.BufferSize, channel.AudioBitrate);

            var stream = new StartStreamArgs();
            if (auth.GetRtmp(stream))
                Console.WriteLine("Streaming to {0} with stream name {1}", stream.RtmpUrl, stream.StreamName);
            else
                Console.WriteLine("The stream was not started.");
        }
    }
}
