// Stand-in for the public identity web service that SingleEntry.getID calls: GET /en_us answers
// a new generated identity as JSON, with the members that PassVolt's Identity class reads.
using System.Net;
using System.Text;
using System.Text.Json;
using Bogus;

sealed class IdentityService
{
    private readonly HttpListener listener = new HttpListener();

    public IdentityService(string prefix)
    {
        listener.Prefixes.Add(prefix);
    }

    public async Task ListenAsync()
    {
        listener.Start();
        while (true)
        {
            var context = await listener.GetContextAsync();
            using var response = context.Response;
            if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != "/en_us")
            {
                response.StatusCode = 404;
                continue;
            }
            byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(NewIdentity(new Faker("en_US"))));
            response.ContentType = "application/json";
            await response.OutputStream.WriteAsync(body);
        }
    }

    private static object NewIdentity(Faker f)
    {
        string[] email = f.Internet.Email().Split('@');
        string ipv4 = f.Internet.Ip();
        string domain = f.Internet.DomainName();
        return new
        {
            name = f.Name.FullName(),
            address = f.Address.FullAddress(),
            latitude = f.Address.Latitude(),
            longitude = f.Address.Longitude(),
            maiden_name = f.Name.LastName(),
            birth_data = f.Date.Past(60, DateTime.Today.AddYears(-18)).ToString("yyyy-MM-dd"),
            phone_h = f.Phone.PhoneNumber("###-###-####"),
            phone_w = f.Phone.PhoneNumber("###-###-####"),
            email_u = email[0],
            email_d = email[1],
            username = f.Internet.UserName(),
            password = f.Internet.Password(12),
            domain,
            useragent = f.Internet.UserAgent(),
            ipv4,
            macaddress = f.Internet.Mac(),
            plasticcard = f.Finance.CreditCardNumber(),
            cardexpir = f.Date.Future(5).ToString("MM/yy"),
            bonus = f.Random.Number(1, 100).ToString(),
            company = f.Company.CompanyName(),
            color = f.Commerce.Color(),
            uuid = f.Random.Guid().ToString(),
            height = f.Random.Number(150, 200).ToString(),
            weight = f.Random.Number(50, 110).ToString(),
            blood = f.PickRandom("A+", "A-", "B+", "B-", "AB+", "AB-", "O+", "O-"),
            eye = f.PickRandom("Blue", "Brown", "Green", "Gray", "Hazel"),
            hair = f.PickRandom("Black", "Brown", "Blond", "Red", "Gray"),
            pict = f.Random.AlphaNumeric(10),
            url = f.Internet.Url(),
            sport = f.PickRandom("Soccer", "Tennis", "Golf", "Swimming", "Hockey", "Baseball"),
            ipv4_url = "http://" + ipv4 + "/",
            email_url = "mailto:" + email[0] + "@" + email[1],
            domain_url = "http://" + domain + "/"
        };
    }
}
