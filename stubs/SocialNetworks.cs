// Stand-in for the phone's share sheet, which can't be had here: it prints what is shared.
public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        System.Console.WriteLine("share: " + title + url);
    }
}
