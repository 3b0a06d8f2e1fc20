/*
 * Reads up to three positional command-line arguments (email, first name, product code), posts
 * them as a URL-encoded form to a fixed HTTP endpoint, and retries on network failure. Main fills
 * the static fields and calls the three-argument overload. That overload starts the recursive
 * four-argument version at attempt zero, which switches between the default proxy and no proxy on
 * each retry.
 */
using System;
using System.Text;
using System.Net;

namespace ComponentOwl.EmailSubmit
{
    public static class Program
    {
        /// <summary>
        /// Missing arguments leave these as empty strings, which are still posted as empty form
        /// values.
        /// </summary>
        private static string EmailAddress = "";
        private static string FirstName = "";
        private static string ProductCode = "";

        /// <summary>
        /// Application entry point
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>0</returns>
        public static int Main(string[] args)
        {
            if (args.Length > 0)
                EmailAddress = args[0];
            if (args.Length > 1)
                FirstName = args[1];
            if (args.Length > 2)
                ProductCode = args[2];
            

            SendEmailAddressToComponentOwl(EmailAddress, FirstName, ProductCode);

            // The exit code is 0 whether or not the submission succeeded, because the send result
            // is discarded.
            return 0;
        }

        /// <summary>
        /// Sends the email address and the first name to the subscription service
        /// </summary>
        public static bool SendEmailAddressToComponentOwl(string sEmail, string sFirstName, string sProductCode)
        {
            return SendEmailAddressToComponentOwl(sEmail, sFirstName, sProductCode, 0);
        }

        /// <summary>
        /// Sends the email address and the first name to the subscription service
        /// </summary>
        /// <param name="Tries">number of attempts already made</param>
        public static bool SendEmailAddressToComponentOwl(string sEmail, string sFirstName, string sProductCode, int Tries)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Email and first name are percent-escaped so that characters such as & or =
                // cannot split or add form fields.
                sb.AppendFormat("subscription[email]={0}", Uri.EscapeDataString(sEmail));
                sb.AppendFormat("&subscription[first_name]={0}", Uri.EscapeDataString(sFirstName));
                sb.Append("&subscription[subscription_location_code]=setup");
                sb.AppendFormat("&subscription[product_code]={0}", sProductCode);

                string sData = sb.ToString();
                System.Text.Encoding enc = new System.Text.ASCIIEncoding();
                byte[] data = enc.GetBytes(sData);

                // A new request is created on every attempt, since a WebRequest cannot be sent
                // twice.
                System.Net.WebRequest webReq = System.Net.WebRequest.Create("http://www.vendor.example/subscriptions");

                //For every odd nr of trie, we force the NO PROXY option; if a proxy is not to be used, then the webproxy object needs to be null
                if (Tries % 2 == 1)
                {
                    // As a result, attempts with Tries 0, 2, 4… use the default proxy and attempts
                    // with Tries 1, 3, 5… connect directly.
                    webReq.Proxy = null;
                }


                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                // ContentLength has to be set before GetRequestStream is called, and it must match
                // the bytes written below.
                webReq.ContentLength = data.Length;
                System.IO.Stream reqstr = webReq.GetRequestStream();
                try
                {
                    reqstr.Write(data, 0, data.Length);
                }
                finally
                {
                    reqstr.Close();
                }
                System.Net.WebResponse webResp = webReq.GetResponse();
                System.IO.Stream respstr = webResp.GetResponseStream();
                System.IO.StreamReader reader = new System.IO.StreamReader(respstr);
                string sResponse = reader.ReadToEnd();
                reader.Close();
                webResp.Close();

                // Only a response body of exactly "OK" counts as success, and any other body
                // returns false without a retry.
                if (sResponse == "OK")
                    return true;
                else
                    return false;
            }
            #region Error management

            catch (WebException)
            {
                // Only a WebException leads to a retry, so any other exception reaches the caller.
                System.Threading.Thread.Sleep(5000);

                // Tries starts at 0, so up to 21 attempts are made. Every failure waits 5 seconds,
                // including the last, so a full outage takes about 105 seconds before false is
                // returned.
                if (Tries < 20)
                {
                    Tries++;
                    return SendEmailAddressToComponentOwl(sEmail, sFirstName, sProductCode, Tries);
                }
                else
                    return false;
            }
            #endregion
        }
    }
}
