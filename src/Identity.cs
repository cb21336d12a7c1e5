using System;

namespace PassVolt
{
    //a stored identity, also filled from the JSON of the identity service
    public class Identity
    {
        public string name = "";
        public string address = "";
        public float latitude;
        public float longitude;
        public string maiden_name = "";
        public string birth_data = "";
        public string phone_h = "";
        public string phone_w = "";
        public string email_u = "";
        public string email_d = "";
        public string username = "";
        public string password = "";
        public string domain = "";
        public string useragent = "";
        public string ipv4 = "";
        public string macaddress = "";
        public string plasticcard = "";
        public string cardexpir = "";
        public string bonus = "";
        public string company = "";
        public string color = "";
        public string uuid = "";
        public string height = "";
        public string weight = "";
        public string blood = "";
        public string eye = "";
        public string hair = "";
        public string pict = "";
        public string url = "";
        public string sport = "";
        public string ipv4_url = "";
        public string email_url = "";
        public string domain_url = "";
        public int index;

        //write every value to the console
        public void printContents()
        {
            foreach (var field in GetType().GetFields())
            {
                Console.WriteLine(field.Name + ": " + field.GetValue(this));
            }
        }
    }
}
