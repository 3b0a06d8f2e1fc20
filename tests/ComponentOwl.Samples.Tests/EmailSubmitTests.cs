/*
 * Runs the email-submit console program under mono with the subscription service as its proxy,
 * then checks that the service recorded exactly one submission carrying the given fields.
 */
using System.Diagnostics;

using Xunit;

namespace ComponentOwl.Samples.Tests
{
    public class EmailSubmitTests
    {
        [Fact]
        public void ConsoleSubmitIsRecordedByTheServiceThroughTheDefaultProxy()
        {
            using (SubscriptionServiceProcess service = new SubscriptionServiceProcess())
            {
                // The three arguments are the address, the first name and the product code, and
                // they come back as the email, first_name and product fields of the record.
                ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + TestPaths.InBin("ComponentOwl.EmailSubmit.exe") + "\" a@b.example Ann pc1")
                {
                    UseShellExecute = false,
                };
                // The child's environment names the service as its http_proxy, so a default proxy
                // taken from the environment leads to the service.
                startInfo.EnvironmentVariables["http_proxy"] = service.ProxyUrl;

                using (Process process = Process.Start(startInfo))
                {
                    // WaitForExit returns false after 30 seconds, so a hung program fails the test
                    // instead of blocking it.
                    Assert.True(process.WaitForExit(30000));
                    Assert.Equal(0, process.ExitCode);
                }

                string[] records = service.ReadRecords();
                Assert.Single(records);
                // Fields are tab-separated; location=setup does not come from the arguments, so
                // the program supplies it.
                Assert.EndsWith("email=a@b.example\tfirst_name=Ann\tlocation=setup\tproduct=pc1", records[0]);
            }
        }
    }
}
