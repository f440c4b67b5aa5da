/*
 * These unit tests cover the shared helpers without a server or screen. They check the K/M/B chip
 * text, an encryption round trip, card texture names by deck, and how AsyncSocketClient splits
 * what it receives into lines. The socket test uses its own loopback listener on a port the system
 * picks. The static constructor points the settings at a temporary file before any test runs.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Garmerel.UtilityClasses;
using Xunit;

namespace Garmerel.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// The static constructor runs once, before the first test. A GARMEREL_SETTINGS value that
        /// is already set is left as it is.
        /// </summary>
        static CoreTests()
        {
            // The settings go to a file of the tests, not to this machine's own settings.
            if (Environment.GetEnvironmentVariable("GARMEREL_SETTINGS") == null)
                Environment.SetEnvironmentVariable("GARMEREL_SETTINGS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "garmerel-tests-settings.json"));
        }

        /// <summary>
        /// Amounts from a thousand up keep at most two decimals, for example 1500 gives "1.5K" and
        /// -12345 gives "-12.35K". The sign is kept.
        /// </summary>
        [Theory]
        [InlineData(950, "950")]
        [InlineData(1500, "1.5K")]
        [InlineData(2000000, "2M")]
        [InlineData(3250000000, "3.25B")]
        [InlineData(-12345, "-12.35K")]
        public void ToKMB_ShortensChipAmounts(double value, string expected)
        {
            Assert.Equal(expected, ModCommon.ToKMB(value));
        }

        [Fact]
        public void Encryption_DecryptsWhatItEncrypted()
        {
            Encryption encryption = new Encryption();
            // The saved text must not contain the password in plain form, and Decrypt must return
            // the exact input.
            string saved = encryption.Encrypt("player@mail.com|secret|12345678901");

            Assert.DoesNotContain("secret", saved);
            Assert.Equal("player@mail.com|secret|12345678901", encryption.Decrypt(saved));
        }

        [Fact]
        public void GetTexttureCard_FollowsTheChosenDeck()
        {
            AnimationCLS.FillCard();
            // CARDDECK is a stored setting, so its value is saved here and put back in finally,
            // even when an assert fails.
            int deck = SettingsImplementation.CARDDECK;
            try
            {
                SettingsImplementation.CARDDECK = 2;
                // Deck 2 gives textures under card2/ and deck 1 gives them under card/, with the
                // card index in c_N.
                Assert.Equal("card2/c_51", ModCommon.GetTexttureCard(51).Name);
                SettingsImplementation.CARDDECK = 1;
                Assert.Equal("card/c_0", ModCommon.GetTexttureCard(0).Name);
            }
            finally
            {
                SettingsImplementation.CARDDECK = deck;
            }
        }

        [Fact]
        public void AsyncSocketClient_HandsOnWholeLinesAndReportsADrop()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                AsyncSocketClient client = new AsyncSocketClient(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port, false);
                Assert.True(client.Connected);
                BlockingCollection<string> received = new BlockingCollection<string>();
                ManualResetEventSlim dropped = new ManualResetEventSlim();
                client.OnCommandReceived += text => received.Add(text);
                client.OnDisconnected += args => dropped.Set();

                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    client.SendCommand.Execute("LOGIN\tme\tpw\t1\n");
                    byte[] buffer = new byte[64];
                    Assert.Equal("LOGIN\tme\tpw\t1\n", Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));

                    // Only the complete first line is handed on. The trailing "CREDIT" is held
                    // back until the next write completes it as "CREDITINFO\t1\t500\n".
                    stream.Write(Encoding.UTF8.GetBytes("USERINFO\tOK\nCREDIT"));
                    Assert.True(received.TryTake(out string first, 5000));
                    Assert.Equal("USERINFO\tOK\n", first);

                    stream.Write(Encoding.UTF8.GetBytes("INFO\t1\t500\n"));
                    Assert.True(received.TryTake(out string second, 5000));
                    Assert.Equal("CREDITINFO\t1\t500\n", second);
                }
                // Leaving the using block closes the server side. The client then reports the
                // drop, and after that Connected is false and SendCommand is null.
                Assert.True(dropped.Wait(5000));
                Assert.False(client.Connected);
                Assert.Null(client.SendCommand);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
