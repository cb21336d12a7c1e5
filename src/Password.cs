namespace PassVolt
{
    //a stored password with its three previous passwords
    public class Password
    {
        public string Name { get; set; }
        public string Login { get; set; }
        public string Pw { get; set; }
        public string Url { get; set; }
        public string Pw_history1 { get; set; }
        public string Pw_history2 { get; set; }
        public string Pw_history3 { get; set; }
        public int Index { get; set; }
    }
}
