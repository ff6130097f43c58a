// One test for each job the module offers its host, then the rules the jobs rest on: the module
// runs through the example's host class against the switcher stand-in on 127.0.0.1:23, one test at
// a time.
using System.Diagnostics;
using Example;
using Stubs;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so each test gets a fresh Switcher in its Reset
/// state, listening from the constructor on; Dispose sets MODULE_ENABLE to 0 through the host and
/// then closes the Switcher with every client connection it still holds.
/// </summary>
public sealed class ModuleTests : IDisposable
{
    /// <summary>
    /// Not readonly: the tests that stop the switcher to cut the link later put a new one here, so
    /// Dispose closes whichever one is listening last.
    /// </summary>
    Switcher switcher = new();
    ModuleHost host = null!;

    public ModuleTests() { switcher.Start(); }

    public void Dispose()
    {
        host?.Dispose();
        switcher.Dispose();
    }

    void Start(string commMode) { host = new ModuleHost(commMode, "127.0.0.1"); }

    /// <summary>
    /// Handle only queues each input event on a thread of its own, so its effects come later; a
    /// null answer just means the name and number were taken, and any other answer fails the test
    /// at once.
    /// </summary>
    void Do(params string[] lines)
    {
        foreach (string line in lines) Assert.Null(host.Handle(line));
    }

    /// <summary>
    /// The default "0" stands for an output that has never changed: a digital or analog output
    /// starts at 0 and raises Changed only when its value differs, so a value of 0 never reaches
    /// Outputs.
    /// </summary>
    string Output(string name) { return host.Outputs.GetValueOrDefault(name, "0"); }

    static void Until(Func<bool> condition, string what, int ms = 5000)
    {
        Assert.True(SpinWait.SpinUntil(condition, ms), "timed out waiting for " + what);
    }

    void Expect(string name, string value, int ms = 5000) { Until(() => Output(name) == value, $"{name} = {value}", ms); }

    /// <summary>
    /// Passes once each given line has reached the Switcher at least once, in any order. Since
    /// Intersect drops duplicates, a line passed twice can never be counted twice: Received("A",
    /// "A") gives 1, not 2, and times out.
    /// </summary>
    void Received(params string[] lines)
    {
        Until(() => switcher.Received.Intersect(lines).Count() == lines.Length, string.Join(", ", lines));
    }

    // The link is up and idle once the first status dump is in.
    void Ready(string commMode)
    {
        Start(commMode);
        Do("MODULE_ENABLE 1");
        if (commMode == "Serial") Do("STATUS");
        Expect("FIRMV", "1.2", 6000);
    }

    [Fact]
    public void ConnectsOverIpQueriesTheScalersAndDisconnects()
    {
        Start("IP");
        Do("MODULE_ENABLE 1");
        // 2 is SplusTcpClient's connected status; 5 after disabling is its closed-here status.
        Expect("TELNETSOCKETSTATUS_FB", "2");
        Received("SCALER 0", "SCALER 1");
        Expect("DEVICECONNECTED_FB", "1");
        Expect("FIRMV", "1.2");
        // These follow the Switcher's defaults SCALER0 = 1 and SCALER1 = 0, answered to the two
        // SCALER queries.
        Assert.Equal("1", Output("DISPLAYSCALER_FB"));
        Assert.Equal("0", Output("SHARESCALER_FB"));
        Do("MODULE_ENABLE 0");
        Expect("DEVICECONNECTED_FB", "0");
        Expect("TELNETSOCKETSTATUS_FB", "5");
    }

    [Fact]
    public void SerialLinkSendsOnTxAndReadsRx()
    {
        // Set before the host starts, so the first STATUS reply already carries OPMODE 2.
        switcher["OPMODE"] = "2";
        Start("Serial");
        Do("MODULE_ENABLE 1", "STATUS");
        Expect("TX$", "STATUS\r\n");
        Received("STATUS");
        Expect("OPERATIONMODE_FB", "2");
        Expect("DEVICECONNECTED_FB", "1");
        // In Serial mode the module's socket status never changes, so the output keeps its
        // default.
        Assert.Equal("0", Output("TELNETSOCKETSTATUS_FB"));
    }

    [Fact]
    public void StatusSetsEveryFeedback()
    {
        // Each value differs from its neighbours, e.g. USBDEVEN0 to 3 are 1 to 4, so a feedback
        // read from the wrong key fails.
        var state = new Dictionary<string, string>
        {
            ["MAJOR"] = "3", ["MINOR"] = "14", ["MAC"] = "02:00:5E:12:34:56", ["IP"] = "10.1.2.3", ["SUBNET"] = "255.255.0.0",
            ["GATEWAY"] = "10.1.0.1", ["OPMODE"] = "2", ["DISPLAYSRC"] = "1", ["USBHOST"] = "1", ["SHARESRC"] = "3",
            ["USBHOSTSWMODE"] = "1", ["SHARESWMODE"] = "2", ["DISPLAYSWMODE"] = "3", ["PRIORDISPLAYSRC"] = "4",
            ["PRIORSHARESRC"] = "5", ["PRIORUSBHOST"] = "6", ["LAPTOP-USBC"] = "3840x2160", ["LAPTOP-HDMI"] = "1920x1080",
            ["ROOMPC"] = "1280x720", ["USBC4K60EN"] = "1", ["CECPASSTHROUGHEN"] = "1", ["AUTOHDMICECPWR"] = "1",
            ["USBDEVEN0"] = "1", ["USBDEVEN1"] = "2", ["USBDEVEN2"] = "3", ["USBDEVEN3"] = "4", ["PRIORHOSTMEETING"] = "7",
        };
        foreach (var (key, value) in state) switcher[key] = value;
        Start("Serial");
        Do("MODULE_ENABLE 1", "STATUS");
        // Only this feedback is waited for; the others are then read once without waiting, so the
        // test counts on them being set by the time this one is.
        Expect("HOSTMETTING_FB", "Laptop USB-C");
        var expected = new Dictionary<string, string>
        {
            ["FIRMV"] = "3.14", ["IP_ADDRESS"] = "10.1.2.3", ["IP_SUBNET"] = "255.255.0.0", ["IP_GATEWAY"] = "10.1.0.1",
            ["MAC_ADDRESS"] = "02:00:5E:12:34:56", ["OPERATIONMODE_FB"] = "2", ["DISPLAYSOURCE_FB"] = "1", ["SHARESOURCE_FB"] = "3",
            ["USB_HOST_FB"] = "1", ["USBSWITCHMODE_FB"] = "1", ["SHARESWITCHMODE_FB"] = "2", ["DISPLAYSWITCHMODE_FB"] = "3",
            ["DISPLAYPRIORITY_FB"] = "4", ["SHAREPRIORITY_FB"] = "5", ["USBPRIORITY_FB"] = "6", ["USBC_VIDEO_FB"] = "3840x2160",
            ["LAPTOP_VIDEO_FB"] = "1920x1080", ["ROOMPC_VIDEO_FB"] = "1280x720", ["USBC4K60EN_FB"] = "1",
            ["CECPASSTHOUGH_FB"] = "1", ["AUTOHDMICECPOWER_FB"] = "1", ["USBDEVICEPOWER_ROOMPC_FB"] = "1",
            ["USBDEVICEPOWER_LUSBC_FB"] = "2", ["USBDEVICEPOWER_LHDMI_FB"] = "3", ["USBDEVICEPOWER_NOHOST_FB"] = "4",
            ["HOSTMEETINGPRIORITY_FB"] = "7",
        };
        foreach (var (name, value) in expected) Assert.True(value == Output(name), $"{name}: {Output(name)}, not {value}");
    }

    [Fact]
    public void VersionPublishesTheLastStatus()
    {
        Ready("Serial");
        switcher["MAJOR"] = "4";
        // The Switcher only acknowledges VERSION; with MAJOR raised to 4 after the first STATUS,
        // FIRMV staying 1.2 and a single STATUS in the Switcher's list show that no new STATUS was
        // sent. The sleep gives a wrongly sent one time to arrive.
        Do("VERSION");
        Received("VERSION");
        Thread.Sleep(1000);
        Assert.Equal("1.2", Output("FIRMV"));
        Assert.Single(switcher.Received, "STATUS");
    }

    [Fact]
    public void RoutesSourcesAndHostMeeting()
    {
        Ready("Serial");
        Do("DISPLAYSOURCE 1", "SHARESOURCE 2", "USB_HOST 3");
        Received("DISPLAYSRC 1", "SHARESRC 2", "USBHOST 3");
        // With display 1, share 2 and USB 3 all different, the feedback reads custom routing;
        // HOSTMEETING 2 then sets DISPLAYSRC and USBHOST to 2 on the Switcher, which the next
        // checks read back.
        Expect("HOSTMETTING_FB", "Custom HDMI/USB Routing");
        Assert.Equal(("1", "2", "3"), (Output("DISPLAYSOURCE_FB"), Output("SHARESOURCE_FB"), Output("USB_HOST_FB")));
        Do("HOSTMETTING 2");
        Received("HOSTMEETING 2");
        Expect("HOSTMETTING_FB", "Laptop HDMI");
        Assert.Equal("2", Output("DISPLAYSOURCE_FB"));
        Assert.Equal("2", Output("USB_HOST_FB"));
    }

    [Fact]
    public void SetsTheOperationMode()
    {
        Ready("Serial");
        Do("OPERATIONMODE 2");
        Received("OPMODE 2");
        Expect("OPERATIONMODE_FB", "2");
    }

    [Fact]
    public void SetsSwitchModesAndPrioritiesInOperationMode2()
    {
        // Set before Ready so the module learns mode 2 from its first STATUS; with the default 0,
        // as in ModesAndPrioritiesWaitForOperationMode2, none of these commands is sent.
        switcher["OPMODE"] = "2";
        Ready("Serial");
        Do("USBSWITCHMODE 1", "USBPRIORITY 2", "DISPLAYSWITCHMODE 3", "DISPLAYPRIORITY 1", "SHARESWITCHMODE 2", "SHAREPRIORITY 3");
        Received("USBHOSTSWMODE 1", "PRIORUSBHOST 2", "DISPLAYSWMODE 3", "PRIORDISPLAYSRC 1", "SHARESWMODE 2", "PRIORSHARESRC 3");
        Expect("USBPRIORITY_FB", "2");
        Assert.Equal(("1", "3", "1"), (Output("USBSWITCHMODE_FB"), Output("DISPLAYSWITCHMODE_FB"), Output("DISPLAYPRIORITY_FB")));
        Assert.Equal(("2", "3"), (Output("SHARESWITCHMODE_FB"), Output("SHAREPRIORITY_FB")));
    }

    [Fact]
    public void SetsTheHostMeetingPriority()
    {
        Ready("Serial");
        Do("HOSTMEETINGPRIORITY 2");
        Received("PRIORHOSTMEETING 2");
        Expect("HOSTMEETINGPRIORITY_FB", "2");
        Assert.Equal("2", switcher["PRIORHOSTMEETING"]);
    }

    [Fact]
    public void TogglesSendTheInverseOfTheFeedback()
    {
        Ready("IP");
        // Each bare name pulses its input. From the Switcher's defaults, SCALER0 1 and SCALER1 0
        // and the other three 0, each toggle sends the inverse: SCALER 0 0, SCALER 1 1, and 1 for
        // the rest.
        Do("DISPLAYSCALER", "SHARESCALER", "CECPASSTHOUGH", "AUTOHDMICECPOWER", "USBC4K60EN");
        Received("SCALER 0 0", "SCALER 1 1", "CECPASSTHROUGHEN 1", "AUTOHDMICECPWR 1", "USBC4K60EN 1");
        Expect("USBC4K60EN_FB", "1");
        Expect("AUTOHDMICECPOWER_FB", "1");
        // A press and its release send one toggle.
        Assert.Equal(new[] { "AUTOHDMICECPWR 1", "USBC4K60EN 1" }, switcher.Received.Where(line => line.StartsWith("AUTO") || line.StartsWith("USBC")));
        Assert.Equal(("0", "1"), (switcher["SCALER0"], switcher["SCALER1"]));
        Assert.Equal(("0", "1"), (Output("DISPLAYSCALER_FB"), Output("SHARESCALER_FB")));
        Assert.Equal(("1", "1"), (Output("CECPASSTHOUGH_FB"), Output("USBC4K60EN_FB")));
    }

    [Fact]
    public void PowersTheDisplayOverCec()
    {
        Ready("Serial");
        Do("DISPLAYCECPOWERON", "DISPLAYCECPOWEROFF");
        Received("CECPOWER 1", "CECPOWER 0");
        // The two pulses are queued in the order given, and the module must keep that order on the
        // link.
        Assert.True(switcher.Received.ToList().IndexOf("CECPOWER 1") < switcher.Received.ToList().IndexOf("CECPOWER 0"));
    }

    [Fact]
    public void SetsUsbDevicePower()
    {
        Ready("Serial");
        Do("USBDEVICEPOWER_ROOMPC 1", "USBDEVICEPOWER_LUSBC 2", "USBDEVICEPOWER_LHDMI 3", "USBDEVICEPOWER_NOHOST 4");
        // The USBDEVEN index runs 0 to 3 for ROOMPC, LUSBC, LHDMI and NOHOST, in that order.
        Received("USBDEVEN 0 1", "USBDEVEN 1 2", "USBDEVEN 2 3", "USBDEVEN 3 4");
        Expect("USBDEVICEPOWER_NOHOST_FB", "4");
        Assert.Equal(("1", "2", "3"), (Output("USBDEVICEPOWER_ROOMPC_FB"), Output("USBDEVICEPOWER_LUSBC_FB"), Output("USBDEVICEPOWER_LHDMI_FB")));
    }

    [Fact]
    public void PressesTheHostButton()
    {
        Ready("Serial");
        Do("HOST_BUTTON");
        Received("HOSTBUTTON");
    }

    [Fact]
    public void RebootsAndResetsToFactoryDefaults()
    {
        // RSTR makes the Switcher Reset this back to 0, so DISPLAYSOURCE_FB reading 0 later shows
        // that a STATUS reply was read after the reset.
        switcher["DISPLAYSRC"] = "2";
        Ready("IP");
        Do("REBOOT");
        Received("REBOOT");
        Do("FACTORYDEFAULT");
        Received("RSTR");
        // The stopwatch starts only once the polling has seen RSTR, so the 3.5 to 5 second range
        // also takes in that polling's delay.
        var sinceReset = Stopwatch.StartNew();
        Received("TELNETEN 1");
        Assert.InRange(sinceReset.ElapsedMilliseconds, 3500, 5000);
        Expect("DISPLAYSOURCE_FB", "0");
        List<string> lines = switcher.Received.ToList();
        // STATUS must be the very next line after TELNETEN 1.
        Assert.Equal("STATUS", lines[lines.IndexOf("TELNETEN 1") + 1]);
    }

    [Fact]
    public void QueuesCommandsAndSendsOnePerReply()
    {
        // With the listener stopped, the host's serial connection fails and TX$ goes nowhere, so
        // each typed "RX$ ACK", which arrives as "ACK\r\n", is the only reply that lets the next
        // queued command out.
        switcher.Dispose();
        Start("Serial");
        Do("MODULE_ENABLE 1", "STATUS", "DISPLAYSOURCE 1", "SHARESOURCE 2", "USB_HOST 3");
        Expect("TX$", "STATUS\r\n");
        foreach (string next in new[] { "DISPLAYSRC 1", "SHARESRC 2", "USBHOST 3" })
        {
            Do("RX$ ACK");
            Expect("TX$", next + "\r\n");
        }
    }

    [Fact]
    public void DebugTracesWhatIsSentQueuedAndReceived()
    {
        switcher.Dispose();
        var trace = new StringWriter();
        TextWriter console = Console.Out;
        // The module's trace goes through Console, and its events run on several threads, hence
        // the synchronized writer; the finally block puts Console back for the other tests.
        Console.SetOut(TextWriter.Synchronized(trace));
        try
        {
            Start("Serial");
            // No device answers here: USB_HOST 1 waits behind STATUS, USBSWITCHMODE 1 is refused
            // because no reply has given mode 2, and the typed ACK lets USB_HOST 1 out, which then
            // gets no reply and leads to the timeout trace.
            Do("MODULE_ENABLE 1", "DEBUG 1", "STATUS", "USB_HOST 1", "USBSWITCHMODE 1", "RX$ ACK");
            Until(() => trace.ToString().Contains("Error No Reply from device"), "the reply timeout's trace");
            string text = trace.ToString();
            Assert.Contains("Command sent : STATUS", text);
            Assert.Contains("Command USBHOST 1\r\n put in memory 1", text);
            Assert.Contains("Not supported in current Operation Mode", text);
            Assert.Contains("Serial Received= ACK", text);
            Assert.Contains("Command USBHOST 1\r\n From memory 1", text);
            Do("DEBUG 0", "HOST_BUTTON");
            Expect("TX$", "HOSTBUTTON\r\n");
            // With DEBUG back at 0 the command still goes out on TX$, but nothing about it is
            // traced.
            Assert.DoesNotContain("HOSTBUTTON", trace.ToString());
        }
        finally { Console.SetOut(console); }
    }

    // The rules the jobs rest on.
    [Fact]
    public void RetriesTheConnectionEveryTwoSeconds()
    {
        switcher.Dispose();
        Start("IP");
        Do("MODULE_ENABLE 1");
        // 3 is the failed-connection status; the new Switcher comes up 2.5 s later, and the
        // connection must follow within 3 s.
        Expect("TELNETSOCKETSTATUS_FB", "3");
        Thread.Sleep(2500);
        switcher = new Switcher();
        switcher.Start();
        Expect("TELNETSOCKETSTATUS_FB", "2", 3000);
        Expect("DEVICECONNECTED_FB", "1", 3000);
    }

    [Fact]
    public void SourceInputsIgnoreFourAndMore()
    {
        Ready("Serial");
        // HOST_BUTTON is sent last as a marker: once it has arrived, any of the earlier source
        // commands would have gone before it, so the exact list proves none was sent.
        Do("DISPLAYSOURCE 4", "SHARESOURCE 5", "USB_HOST 4", "HOST_BUTTON");
        Received("HOSTBUTTON");
        Assert.Equal(new[] { "STATUS", "HOSTBUTTON" }, switcher.Received);
    }

    [Fact]
    public void ModesAndPrioritiesWaitForOperationMode2()
    {
        Ready("Serial");
        Do("USBSWITCHMODE 1", "USBPRIORITY 1", "DISPLAYSWITCHMODE 1", "DISPLAYPRIORITY 1", "SHARESWITCHMODE 1", "SHAREPRIORITY 1", "HOST_BUTTON");
        Received("HOSTBUTTON");
        // The Switcher is left at OPMODE 0 here, so only the STATUS from Ready and the marker may
        // reach it.
        Assert.Equal(new[] { "STATUS", "HOSTBUTTON" }, switcher.Received);
    }

    [Fact]
    public void NackFreesTheLinkForTheNextCommand()
    {
        Ready("Serial");
        // HOSTMEETING 9 gets NACK from the Switcher, since 9 is above 3; the next command must
        // still go out and take effect.
        Do("HOSTMETTING 9", "DISPLAYSOURCE 1");
        Received("HOSTMEETING 9", "DISPLAYSRC 1");
        Until(() => switcher["DISPLAYSRC"] == "1", "DISPLAYSRC=1 on the switcher");
        Expect("DISPLAYSOURCE_FB", "1");
    }

    [Fact]
    public void NoReplyForTwoSecondsDropsTheLinkAndEmptiesTheQueue()
    {
        Ready("IP");
        // Disposing the Switcher closes the module's connection, which its socket reports as 4,
        // closed by the peer; the three commands are then given while no device can answer.
        switcher.Dispose();
        Expect("TELNETSOCKETSTATUS_FB", "4");
        Do("DISPLAYSOURCE 1", "SHARESOURCE 2", "USB_HOST 3");
        Expect("DEVICECONNECTED_FB", "0", 3000);
        switcher = new Switcher();
        switcher.Start();
        Expect("DEVICECONNECTED_FB", "1", 5000);
        Received("STATUS");
        Thread.Sleep(500);
        // The new Switcher's list holds only what came after the reconnect: the two scaler queries
        // and STATUS, with none of the three earlier commands, so the queue was emptied. The sleep
        // gives any leftover command time to arrive.
        Assert.Equal(new[] { "SCALER 0", "SCALER 1", "STATUS" }, switcher.Received);
    }

    [Fact]
    public void NothingIsSentWhileDisabled()
    {
        Start("Serial");
        Do("STATUS", "DISPLAYSOURCE 1", "HOST_BUTTON");
        Thread.Sleep(500);
        // MODULE_ENABLE was never set, so neither the Switcher nor TX$ sees anything.
        Assert.Empty(switcher.Received);
        Assert.False(host.Outputs.ContainsKey("TX$"));
    }

    [Fact]
    public void PollWaitsForTheLinkToBeIdleTwoSeconds()
    {
        Start("Serial");
        Do("MODULE_ENABLE 1", "POLL");
        Expect("FIRMV", "1.2");
        Do("POLL");
        Thread.Sleep(500);
        // A POLL within two seconds of the last traffic is ignored, so after the first STATUS the
        // Switcher has still received only one line; 1.7 s later the idle time is over and the
        // next POLL sends a second STATUS.
        Assert.Single(switcher.Received);
        Thread.Sleep(1700);
        Do("POLL");
        Until(() => switcher.Received.Count == 2, "a second STATUS");
    }
}
