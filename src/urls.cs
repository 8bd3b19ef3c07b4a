namespace AlmeRa
{
    static class Urls
    {
        public const string GetChannelsUrl = "https://secure.metacdn.com/api2/users/{0}/live";
        public const string GetChannelUrl = "https://secure.metacdn.com/api2/users/{0}/live/{1}";
        public const string GetUserUrl = "https://secure.metacdn.com/api2/users/{0}";
    }
}
