// Stand-in for the IAI shop's "HTTP Api" (login/password) that 007_IAIHTTP's client calls: GET <shop>/api/shop (the
// shop, to test the connection) and GET <shop>/api/stocks (the warehouses), each with the login and password as HTTP
// Basic authorization; a wrong login is refused with 401 {"error": "..."}. Seed: {login, password, name,
// stocks[]{id, name}}.
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Text;

namespace StandIns
{
    public class IAIHttp : Api
    {
        public override string Name => "iaihttp";

        string login, password, shopName;
        public JArray Stocks;

        public override void Seed(JObject seed)
        {
            login = (string)seed["login"];
            password = (string)seed["password"];
            shopName = (string)seed["name"];
            Stocks = seed["stocks"] as JArray ?? new JArray();
        }

        bool SignedIn(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"];
            if (login == null || header == null || !header.StartsWith("Basic "))
                return false;
            string pair;
            try { pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))); }
            catch (FormatException) { return false; }
            return pair == login + ":" + password;
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (!SignedIn(context.Request))
                ReplyJson(context, 401, new JObject { ["error"] = "Niepoprawny login lub hasło" });
            else if (context.Request.HttpMethod == "GET" && path == "api/shop")
                ReplyJson(context, 200, new JObject { ["name"] = shopName });
            else if (context.Request.HttpMethod == "GET" && path == "api/stocks")
                ReplyJson(context, 200, Stocks);
            else
                ReplyJson(context, 404, new JObject { ["error"] = "Nieznana metoda " + path });
        }
    }
}
