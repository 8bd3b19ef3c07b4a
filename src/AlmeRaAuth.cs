/*
 * Authenticates to the streaming API with HTTP Basic credentials taken from the channel, lists the
 * account's channels as selectable stream entries, and checks before a stream starts that the
 * chosen channel is live. GetChannels fills the properties form's channel list, and the form later
 * splits each entry's pipe-joined value into the RTMP URL, stream name, link and channel name.
 * GetRtmp(StartStreamArgs) then reads those saved fields and queries the same channel again by
 * name. ChannelJson and StreamJson are the shapes the JSON responses are read into.
 */
using SplitMediaLabs.Xsplit.AddinFramework;
using SplitMediaLabs.StreamingSdk;
using System;
using System.Collections.Generic;
using System.Text;

namespace AlmeRa
{
    public class AlmeRaAuth : StreamAuth
    {
        ChannelProps mParent;
        AlmeRaProps mProps;
        /// <summary>
        /// Records the result of the last GetRtmp(StartStreamArgs) call.
        /// </summary>
        bool isRtmpValid = false;

        public AlmeRaAuth(ChannelProps parent)
        {
            mParent = parent;
            // The parent must be an AlmeRaProps, or this cast throws InvalidCastException; mProps
            // supplies the localized error text used in GetChannels.
            mProps = (AlmeRaProps)mParent;
        }

        ~AlmeRaAuth()
        {
            mParent = mProps = null;
        }

        public void Dispose()
        {
            mParent = mProps = null;
        }

        public override bool CheckRtmp()
        {
            return true;
        }

        public override Dictionary<string, string> GetChannels()
        {
            // Stays empty when either credential is empty or the list request returns an empty
            // response.
            Dictionary<string, string> channels = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(Channel.Username)
                && !string.IsNullOrEmpty(Channel.Password))
            {
                // The Basic value is the base64 of username:password in UTF-8, e.g. user a and
                // password b give YTpi.
                var encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(String.Format("{0}:{1}", Channel.Username, Channel.Password)));

                string response = Utils.GenerateHttpWebRequestResponse(string.Format(Urls.GetChannelsUrl, Channel.Username), string.Empty, "GET", string.Empty, string.Empty, new Dictionary<string, string>() { { "Authorization", String.Format("Basic {0}", encoded) } });

                if (string.IsNullOrEmpty(response) == false)
                {
                    try
                    {
                        // Any exception from parsing or from the per-channel requests below,
                        // including a duplicate display key in Add, ends as the localized
                        // invalid-credentials message.
                        var encodingChannels = Utils.FromJson<List<ChannelJson>>(response);
                        if (encodingChannels != null
                            && encodingChannels.Count > 0)
                        {
                            foreach (var ec in encodingChannels)
                            {
                                // Only READY channels are listed, and each needs a second request
                                // because the streams and ingest URLs come from the detail
                                // response.
                                if (ec.liveStatus == "READY")
                                {
                                    var channelResponse = Utils.GenerateHttpWebRequestResponse(string.Format(Urls.GetChannelUrl, Channel.Username, ec.name), string.Empty, "GET", string.Empty, string.Empty, new Dictionary<string, string>() { { "Authorization", String.Format("Basic {0}", encoded) } });

                                    if (!string.IsNullOrEmpty(channelResponse))
                                    {
                                        var encodingChannel = Utils.FromJson<ChannelJson>(channelResponse);

                                        if (encodingChannel != null)
                                        {
                                            // Adds one entry per stream. The key is display text,
                                            // e.g. channel main with a 1280x720 stream at 2500
                                            // gives "main (1280x720; 2500kbps)". The value joins
                                            // fmsPrefix, the fmsUrls entry at the same index,
                                            // metaCdnUrl, stream bitrate, audio bitrate and
                                            // channel name with "|", and the form reads these
                                            // fields by position. If fmsUrls is shorter than
                                            // streams, indexing throws.
                                            for (int i = 0; i < encodingChannel.streams.Count; i++)
                                                channels.Add(string.Format("{0} ({1}x{2}; {3}kbps)", ec.name, encodingChannel.streams[i].width, encodingChannel.streams[i].height, encodingChannel.streams[i].bitRate), string.Format("{0}|{1}|{2}|{3}|{4}|{5}", encodingChannel.fmsPrefix, encodingChannel.fmsUrls[i], encodingChannel.metaCdnUrl, encodingChannel.streams[i].bitRate, encodingChannel.audioBitrate, ec.name));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw new ShowMessageException(mProps.GetLocalizedText("msgInvalidCredentials"));
                    }
                }
            }

            return channels;
        }

        public override bool GetRtmp(out string rtmpUrl, out string streamName)
        {
            // Reads the saved fields without any network call and succeeds only when both are
            // non-empty.
            streamName = Channel.StreamName;

            rtmpUrl = Channel.RtmpUrl;

            return (!string.IsNullOrEmpty(rtmpUrl) && !string.IsNullOrEmpty(streamName));
        }

        public override bool GetRtmp(StartStreamArgs streamArgs)
        {
            base.GetRtmp(streamArgs);

            bool retVal = true;

            if (!string.IsNullOrEmpty(Channel.Username)
                && !string.IsNullOrEmpty(Channel.Username))
            {
                // Copies the credentials onto this object, and the form compares its fields
                // against them to decide whether to refetch channels.
                Username = Channel.Username;
                Password = Channel.Password;
            }

            streamArgs.RtmpUrl = Channel.RtmpUrl;
            streamArgs.StreamName = Channel.StreamName;

            retVal = !string.IsNullOrEmpty(Channel.RtmpUrl) && !string.IsNullOrEmpty(Channel.StreamName);

            if (retVal)
            {
                var encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(String.Format("{0}:{1}", Channel.Username, Channel.Password)));

                // Queries the saved channel by Channel.Name and succeeds only when its status is
                // LIVE, not the READY status used for listing. An empty response, a null parse or
                // an exception each give false.
                string response = Utils.GenerateHttpWebRequestResponse(string.Format(Urls.GetChannelUrl, Channel.Username, Channel.Name), string.Empty, "GET", string.Empty, string.Empty, new Dictionary<string, string>() { { "Authorization", String.Format("Basic {0}", encoded) } });

                if (string.IsNullOrEmpty(response) == false)
                {
                    try
                    {
                        var encodingChannel = Utils.FromJson<ChannelJson>(response);
                        if (encodingChannel != null)
                        {
                            if (encodingChannel.liveStatus == "LIVE")
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteToDebugView(ex.ToString(), "devdebug");
                        retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }

            return (isRtmpValid = retVal);
        }
    }
    public class ChannelJson
    {
        public string name;
        public string title;
        public string description;
        public string liveStatus;
        public string metaCdnUrl;
        public string metaCdnHtml5Url;
        public bool audioEnabled;
        public string audioBitrate;
        public bool videoEnabled;
        public List<StreamJson> streams;
        public string fmsPrefix;
        public List<string> fmsUrls;
    }
    public class StreamJson
    {
        public int bitRate { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }
}
