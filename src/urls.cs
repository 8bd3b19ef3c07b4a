/*
 * Builds API URL templates from the ALMERA_API_URL environment variable or a fixed default; {0}
 * takes the username, {1} the channel name.
 */
namespace AlmeRa
{
    static class Urls
    {
        static readonly string Api = System.Environment.GetEnvironmentVariable("ALMERA_API_URL") ?? "https://secure.metacdn.com/api2";
        public static readonly string GetChannelsUrl = Api + "/users/{0}/live";
        public static readonly string GetChannelUrl = Api + "/users/{0}/live/{1}";
        public static readonly string GetUserUrl = Api + "/users/{0}";
    }
}
