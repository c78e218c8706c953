using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Talvavio.Tests
{
    /// <summary>
    /// CieWorkerSimple against the panel stand-in, run as a separate process, as the profiles page
    /// refreshes a profile.
    /// </summary>
    public class PanelStandInTests : IDisposable
    {
        /// <summary>
        /// Bounds each refresh, so a worker that never ends fails the test instead of hanging the
        /// run.
        /// </summary>
        private const int WorkerWaitMs = 15000;
        private const int AccessCode = 1234;
        private const string PairingKey = "stand-in key";

        private readonly List<IDisposable> processes = new List<IDisposable>();
        private readonly List<string> links = new List<string>();

        /// <summary>
        /// Each call takes a fresh free port and always passes the fixed access code, so tests vary
        /// only the options they append; the port goes back as a string because Profile.IpPort
        /// holds one.
        /// </summary>
        private string StartStandIn(string options)
        {
            int port = StandInProcess.FreePort();
            processes.Add(StandInProcess.StandIn("--port " + port + " --access-code " + AccessCode + " " + options));
            return port.ToString();
        }

        /// <summary>
        /// One refresh of the profile, as RemoteDisplayViewModel.RefreshProfilesStates makes it.
        /// </summary>
        private static Profile Refresh(TEXT portName, string port, int externalPassword, string pairingKey = "")
        {
            // Resolves the enum through LocalizationData, so the profile carries the localized
            // port name rather than the enum value.
            return Refresh(LocalizationData.GetLocalizedText(portName), port, externalPassword, pairingKey);
        }

        private static Profile Refresh(string portName, string port, int externalPassword, string pairingKey = "")
        {
            Profile profile = new Profile
            {
                Name = "stand-in",
                PortNamesSelectedItem = portName,
                IpAddress = "127.0.0.1",
                IpPort = port,
                ExternalPassword = externalPassword,
                PairingKey = pairingKey,
            };
            // The state is cleared before the worker starts, so every field asserted afterwards
            // comes from this one refresh.
            profile.ProfileState.ClearState();
            CieWorkerSimple worker = new CieWorkerSimple(profile);
            // The constructor must already have started the worker's thread, since Join on an
            // unstarted thread throws; after the join, IsWorking must read false.
            Assert.True(worker.Thread.Join(WorkerWaitMs), "the worker did not end");
            Assert.False(worker.IsWorking);
            return profile;
        }

        private static string[] AllLanguages(TEXT text)
        {
            // The error text may be in any language, so it is compared against its version in
            // every LANGUAGE value.
            return Enum.GetValues<LANGUAGE>().Select(l => LocalizationData.GetLocalizedTextLanguage(text, l)).ToArray();
        }

        private static void AssertCounters(ProfileState state, int alarms, int faults, int disabled, int outputs, int tests)
        {
            Assert.Equal("", state.Error);
            Assert.Equal(alarms.ToString(), state.AlarmCount);
            Assert.Equal(faults.ToString(), state.ErrorCount);
            Assert.Equal(disabled.ToString(), state.OffCount);
            Assert.Equal(outputs.ToString(), state.OutputCount);
            Assert.Equal(tests.ToString(), state.TestCount);
            // Exactly one of IsAlarm, IsError and IsCalm is expected, with alarms outranking
            // faults: 1 alarm and 3 faults give IsAlarm only.
            Assert.Equal(alarms > 0, state.IsAlarm);
            Assert.Equal(alarms == 0 && faults > 0, state.IsError);
            Assert.Equal(alarms == 0 && faults == 0, state.IsCalm);
            // For the first case, 1 alarm and 3 faults, the expected value is (1·256 + 3)·2 = 518.
            Assert.Equal((alarms * 256 + faults) * 2, state.AlarmErrorCount);
        }

        [Theory]
        [InlineData(1, 3, 2, 4, 5)]
        [InlineData(0, 2, 1, 0, 0)]
        [InlineData(0, 0, 0, 0, 0)]
        public void LanProfile_RightAccessCode_GetsCounters(int alarms, int faults, int disabled, int outputs, int tests)
        {
            // The three cases are all counters set, faults without alarms, and everything zero.
            string port = StartStandIn($"--alarms {alarms} --faults {faults} --disabled {disabled} --outputs {outputs} --tests {tests}");

            Profile profile = Refresh(TEXT.LAN, port, AccessCode);

            AssertCounters(profile.ProfileState, alarms, faults, disabled, outputs, tests);
        }

        [Fact]
        public void LanProfile_WrongAccessCode_SetsError()
        {
            string port = StartStandIn("--alarms 1");

            // The access code is off by one, so the worker gets an error text and no counters.
            Profile profile = Refresh(TEXT.LAN, port, AccessCode + 1);

            Assert.Contains(profile.ProfileState.Error, AllLanguages(TEXT.Neplatný_externí_přístupový_kód_nebo_není_povolený_vzdálený_přístup));
            Assert.Equal("", profile.ProfileState.AlarmCount);
        }

        [Fact]
        public void SslProfile_RightPairingKey_GetsCounters()
        {
            string port = StartStandIn("--ssl --pairing-key \"" + PairingKey + "\" --faults 2 --tests 1");

            Profile profile = Refresh(TEXT.SSL_server, port, AccessCode, PairingKey);

            AssertCounters(profile.ProfileState, 0, 2, 0, 0, 1);
        }

        [Fact]
        public void SslProfile_WrongPairingKey_EndsWorker()
        {
            string port = StartStandIn("--ssl --pairing-key \"" + PairingKey + "\" --alarms 1");

            Profile profile = Refresh(TEXT.SSL_server, port, AccessCode, "other key");

            // Refresh has already checked that the worker ended; here no counter or alarm flag may
            // be set.
            Assert.Equal("", profile.ProfileState.AlarmCount);
            Assert.False(profile.ProfileState.IsAlarm);
        }

        [Fact]
        public void SerialProfile_ThroughPseudoTerminals_GetsCounters()
        {
            // A unique temp path per test keeps the link names of separate runs apart.
            string link = Path.Combine(Path.GetTempPath(), "welralia-" + Guid.NewGuid().ToString("N"));
            links.Add(link + "-a");
            links.Add(link + "-b");
            processes.Add(StandInProcess.Socat(link + "-a", link + "-b"));
            processes.Add(StandInProcess.StandIn("--serial " + link + "-a --access-code " + AccessCode + " --alarms 2 --outputs 3"));

            Profile profile = Refresh(link + "-b", "", AccessCode);

            AssertCounters(profile.ProfileState, 2, 0, 0, 3, 0);
        }

        public void Dispose()
        {
            // The stand-in goes before socat, whose links a kill leaves behind.
            foreach (IDisposable process in Enumerable.Reverse(processes))
            {
                process.Dispose();
            }
            // File.Delete does nothing for a path that does not exist, so a link socat never made
            // is no error.
            foreach (string link in links)
            {
                File.Delete(link);
            }
        }
    }
}
