// Stand-in for XSplit Broadcaster's add-in framework (SplitMediaLabs.Xsplit.AddinFramework), with only the
// members the AlmeRa plug-in uses, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;

[assembly: InternalsVisibleTo("AlmeRa.Tests")]

namespace SplitMediaLabs.Xsplit.AddinFramework
{
    public static class Host
    {
        /// <summary>The stand-in host is unpaid; only a test's own call sets this.</summary>
        internal static bool Licensed;

        public static bool HasLicense() { return Licensed; }
    }

    public static class Utils
    {
        /// <summary>Makes the request (the plug-in sends no body) and returns the body, the error body on an HTTP error status, "" when nothing answered.</summary>
        public static string GenerateHttpWebRequestResponse(string url, string postData, string method, string contentType, string userAgent, Dictionary<string, string> headers)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                foreach (var header in headers) request.Headers[header.Key] = header.Value;
                return Read(request.GetResponse());
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return Read(ex.Response);
            }
            catch (WebException ex)
            {
                LogException(ex);
                return string.Empty;
            }
        }

        static string Read(WebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }

        public static void WriteToDebugView(string message, string category = null)
        {
            Console.Error.WriteLine(category == null ? message : category + ": " + message);
        }

        public static void LogException(Exception ex) { Console.Error.WriteLine(ex); }
    }

    /// <summary>The video encoding dialog; the host opens it without blocking.</summary>
    public class VideoEncodingConfig : Form
    {
        public NumericUpDown numBuffer = new NumericUpDown { Maximum = 1000000, Left = 110, Top = 10 },
            numBuffer2 = new NumericUpDown { Maximum = 1000000, Left = 110, Top = 40 };
        public Button btnReset = new Button { Text = "Reset", Left = 10, Top = 75 },
            btnOK = new Button { Text = "OK", Left = 110, Top = 75 };
        public Action<bool> AfterInitFields;

        public VideoEncodingConfig()
        {
            Text = "Video encoding";
            ClientSize = new System.Drawing.Size(250, 110);
            Controls.AddRange(new Control[] { new Label { Text = "Buffer:", Left = 10, Top = 12 },
                new Label { Text = "Buffer 2:", Left = 10, Top = 42 }, numBuffer, numBuffer2, btnReset, btnOK });
            btnReset.Click += (sender, e) => AfterInitFields?.Invoke(true);
        }

        public void InitFields(decimal bufferSize)
        {
            numBuffer.Value = numBuffer2.Value = bufferSize;
            AfterInitFields?.Invoke(false);
        }
    }
}
