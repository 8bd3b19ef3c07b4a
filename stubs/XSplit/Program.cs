// Stand-in for XSplit Broadcaster: the host program that loads the plug-in.
namespace XSplit
{
    static class Program
    {
        static void Main(string[] args) { }
    }
}
