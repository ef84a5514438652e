namespace CommMesssages
{
    // The translated message and its language, handed from BingTransLan to SMSSendMsg.
    public static class MessageStore
    {
        public static string MesssageContent { get; set; }
        public static string Language { get; set; }
    }
}
