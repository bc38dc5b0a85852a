/*
 * Drives the AT command engine end to end through ModemSession. Each test opens a fresh session,
 * sends typed, raw-text or batched commands through the processor, and asserts on what the Modem
 * received and on the parsed responses or notifications. Lines and notifications come in
 * asynchronously, so collectors lock their lists and tests poll with ModemSession.Eventually.
 * Tests about state such as the PIN, operator, phonebook or SMS storage run commands in sequence
 * on one session, because each reply depends on what earlier commands changed.
 */
using ATCommandProcessorEngine;
using ATCommandProcessorEngine.AtCommands;
using ATCommandProcessorEngine.AtCommands.DeviceInformation;
using ATCommandProcessorEngine.AtCommands.Network;
using ATCommandProcessorEngine.AtCommands.OperatorOperations;
using ATCommandProcessorEngine.AtCommands.PhonebookOperations;
using ATCommandProcessorEngine.AtCommands.PinOperations;
using ATCommandProcessorEngine.AtCommands.SimInformation;
using ATCommandProcessorEngine.AtCommands.Sms;
using ATCommandProcessorEngine.AtCommands.SystemConfiguration;
using ATCommandProcessorEngine.Notifications;
using ATCommandProcessorEngine.Notifications.Huawei;
using ATCommandProcessorEngine.Notifications.SmsNotifications;
using ATCommandProcessorEngine.Notifications.Zte;
using ElveTro.Helpers.Modem;
using Xunit;

namespace Tests
{
    public class EngineTests
    {
        // An SMS-SUBMIT PDU without SMSC (23 octets of TPDU) and an SMS-DELIVER PDU with one.
        const string SubmitPdu = "0011000B916407281553F80000AA0AE8329BFD4697D9EC37";
        const string DeliverPdu = "07911326040000F0040B911346610089F60000208062917314080CC8F71D14969741F977FD07";
        /// <summary>
        /// Ctrl-Z ends the PDU text in the second step of the CMGW and CMGS writes.
        /// </summary>
        const string CtrlZ = "\u001a";

        /// <summary>
        /// Records every line the engine hands to ReceivedCommand. The list is locked because the
        /// engine adds lines while the test thread reads them through Has.
        /// </summary>
        sealed class Listener : IAtCommandListener
        {
            public readonly List<string> Lines = new List<string>();

            public void ReceivedCommand(string command)
            {
                lock (Lines) Lines.Add(command);
            }

            public bool Has(string line)
            {
                lock (Lines) return Lines.Contains(line);
            }
        }

        [Fact]
        public void StartSendsEchoAndFlowReportOffAndStopClosesThePort()
        {
            using var s = new ModemSession();
            s.Run(new ManufacturerQueryCommand());
            // Distinct folds repeated sends, so this checks that echo-off and flow-report-off went
            // out in that order before the first command.
            Assert.Equal(new[] { "ATE0", "AT^DSFLOWRPT=0", "AT+CGMI" }, s.Modem.ReceivedCommands.Distinct());
            Assert.True(s.Processor.IsStarted);

            s.Processor.StopProcessor();
            Assert.False(s.Processor.IsStarted);
            Assert.False(s.Connection.IsOpen);
            // A command queued after stop is expected not to be released within 200 ms.
            var late = s.Processor.ProcessCommand(new ManufacturerQueryCommand());
            Assert.False(late.WaitForExecution(200));
        }

        [Fact]
        public void StopReleasesTheQueuedCommands()
        {
            using var s = new ModemSession();
            // Mute makes the modem ignore AT+CGMM, so that command stays in flight and the batch
            // behind it stays queued.
            s.Modem.Mute = "AT+CGMM";
            s.Processor.ProcessCommand(new ProductModelQueryCommand());
            var queued = s.Processor.ProcessCommands(new AtCommand[] { new ManufacturerQueryCommand(), new ImsiQueryCommand() });
            // Waiting until AT+CGMM has arrived makes sure the stop happens while the batch is
            // still queued.
            ModemSession.Eventually(() => s.Modem.ReceivedCommands.Contains("AT+CGMM"));

            s.Processor.StopProcessor();
            // Stop must release each queued command so that its waiters are not left blocked.
            Assert.All(queued, c => Assert.True(c.WaitForExecution(2000)));
        }

        [Fact]
        public void TypedCommandsComeBackParsedInEachForm()
        {
            using var s = new ModemSession();
            var generic = s.Processor.ProcessCommand<ManufacturerQueryCommand>();
            var batch = new AtCommandContainer(new AtCommand[] { new ProductModelQueryCommand(), new SignalLevelQueryCommand() });
            s.Processor.ProcessCommands(batch);

            Assert.True(generic.WaitForExecution(10000));
            Assert.True(batch.WaitAll(10000));
            // The generic form and each batch entry, taken by index in CommandsToSend order, carry
            // their own typed Response.
            Assert.Equal("huawei", Assert.IsType<ManufacturerQueryResponse>(generic.Response).Manufacturer);
            Assert.Equal("E1550", Assert.IsType<ProductModelQueryResponse>(batch.CommandsToSend[0].Response).Model);
            Assert.Equal(17, Assert.IsType<SignalLevelResponse>(batch.CommandsToSend[1].Response).Rssi);
        }

        [Fact]
        public void RawTextCommandsAndBatchesKeepTheReplyText()
        {
            using var s = new ModemSession();
            var single = s.Processor.SendCommand("AT+CGMI");
            var timed = s.Processor.SendCommand("AT+CGMM", 3000);
            var batch = s.Processor.SendCommand(new[] { "AT+CIMI", "AT+CPIN=\"0000\"" });
            var times = s.Processor.SendCommandTimes("AT", 3);

            Assert.True(single.WaitForExecution(10000) && timed.WaitForExecution(10000));
            Assert.True(batch.WaitAll(10000) && times.WaitAll(10000));
            // The raw text keeps the CR LF framing exactly, while the other checks use Contains
            // because only part of the reply matters.
            Assert.Equal("\r\nhuawei\r\n\r\nOK\r\n", single.ResponseText);
            Assert.Contains("E1550", timed.ResponseText);
            Assert.Contains("286019876543210", batch.CommandsToSend[0].ResponseText);
            // A refused command is still released and carries the error line in its text.
            Assert.Contains("+CME ERROR: incorrect password", batch.CommandsToSend[1].ResponseText);
            Assert.Equal(3, times.CommandsToSend.Length);
            // SendCommandTimes("AT", 3) makes three separate commands, and each one gets its own
            // parsed reply.
            Assert.All(times.CommandsToSend, c => Assert.True(c.IsResponseParsed));
            // An empty array gives null rather than an empty batch.
            Assert.Null(s.Processor.SendCommand(new string[0]));
        }

        [Fact]
        public void ListenersGetTheModemsLinesUntilRemoved()
        {
            using var s = new ModemSession();
            var listener = new Listener();
            s.Processor.AddListener(listener);
            s.Run(new ManufacturerQueryCommand());
            ModemSession.Eventually(() => listener.Has("huawei") && listener.Has("OK"));
            // A line that starts with "> " reaches listeners as two lines: the prompt and the
            // rest.
            s.Modem.SendUnsolicited("> ^MODE:5,4");
            ModemSession.Eventually(() => listener.Has(">") && listener.Has("^MODE:5,4"));

            s.Processor.RemoveListener(listener);
            s.Run(new ProductModelQueryCommand());
            // The sleep gives a late line time to arrive, since Eventually can only wait for
            // something to appear, not prove that it never does.
            Thread.Sleep(300);
            Assert.False(listener.Has("E1550"));
        }

        [Fact]
        public void ClacLinesReachTheListenersAndAnUnmatchedReplyIsSentAgainThenReleasedUnparsed()
        {
            using var s = new ModemSession();
            var listener = new Listener();
            s.Processor.AddListener(listener);
            var clac = s.Run(new QueryWholeCommands());

            // The CLAC reply lines that list command names are passed to the listeners.
            ModemSession.Eventually(() => listener.Has("+CGMI") && listener.Has("^SYSINFO"));
            // The reply does not fit the command's expected form, so the engine sends AT+CLAC
            // again and finally releases it with no parsed Response.
            Assert.False(clac.IsResponseParsed);
            Assert.Null(clac.Response);
            Assert.True(s.Modem.ReceivedCommands.Count(c => c == "AT+CLAC") > 1);
        }

        [Fact]
        public void ACommandWithoutReplyIsSentAgainThenReleased()
        {
            using var s = new ModemSession();
            s.Modem.Mute = "AT+CGMI";
            // With no reply, the command is sent at least three times in all and then released
            // unparsed, with ResponseText "TIMEOUT".
            var command = s.Run(new CompatibilityCommand("AT+CGMI", 200));
            Assert.False(command.IsResponseParsed);
            Assert.Equal("TIMEOUT", command.ResponseText);
            Assert.True(s.Modem.ReceivedCommands.Count(c => c == "AT+CGMI") >= 3);
        }

        [Fact]
        public void NotificationsArriveAndCsnrIsConsumed()
        {
            using var s = new ModemSession();
            var got = new List<NotificationObject>();
            s.Processor.NotificationArrived += (sender, e) => { lock (got) got.Add(e.Notification); };
            // Nine lines go out but eight notifications are expected, because the ^CSNR line is
            // consumed without producing one. The "sms " line comes back as a CMTI notification
            // for index 1 in SM.
            foreach (var line in new[]
                {
                    "^CSNR:-90,-10", "^RSSI:17", "^SIMST:1", "^STIN:1,0,0", "+CREG: 1", "+ZEND", "+CDSI: \"SM\",3",
                    "^DSFLOWRPT:0000000A,00000001,00000002,0000000000000100,0000000000000200,00000003,00000004",
                    "sms " + DeliverPdu
                })
            {
                s.Modem.SendUnsolicited(line);
            }

            ModemSession.Eventually(() => { lock (got) return got.Count == 8; });
            // The extra sleep lets an unexpected ninth notification arrive before the exact count
            // is checked.
            Thread.Sleep(200);
            lock (got)
            {
                Assert.Equal(8, got.Count);
                Assert.Equal(17, got.OfType<RssiResponse>().Single().Rssi);
                Assert.Equal(SimStateType.ValidUsimCardState, got.OfType<SimStResponse>().Single().SimState);
                var flow = got.OfType<DsflowReportResponse>().Single();
                // DSFLOWRPT fields are hexadecimal: 0000000A gives 10 seconds, and the fourth and
                // fifth fields, 0x100 and 0x200, give the bytes sent and received.
                Assert.Equal(10u, flow.ElapsedTimeInSeconds);
                Assert.Equal(0x100ul, flow.SentBytes);
                Assert.Equal(0x200ul, flow.ReceivedBytes);
                Assert.Single(got.OfType<StinNotificationObject>());
                Assert.Single(got.OfType<CRegResponse>());
                Assert.Single(got.OfType<Zend>());
                var cdsi = got.OfType<CdsiResponse>().Single();
                Assert.Equal(("SM", 3), (cdsi.MemoryStorage, cdsi.MessageIndex));
                var cmti = got.OfType<CmtiResponse>().Single();
                Assert.Equal(("SM", 1), (cmti.MemoryStorage, cmti.MessageIndex));
            }
        }

        /// <summary>
        /// Filled only by OnRssi. An instance field is enough because xUnit creates a new
        /// test-class instance for each test.
        /// </summary>
        readonly List<NotificationObject> rssiOnly = new List<NotificationObject>();

        /// <summary>
        /// The attribute limits this handler to RssiResponse, so +ZEND, which the unfiltered
        /// counter does see, must not land here.
        /// </summary>
        [NotificationFilter(new[] { typeof(RssiResponse) })]
        void OnRssi(object sender, NotificationEventArgs e)
        {
            lock (rssiOnly) rssiOnly.Add(e.Notification);
        }

        [Fact]
        public void TheFilterAttributePassesOnlyItsTypes()
        {
            using var s = new ModemSession();
            var all = 0;
            s.Processor.NotificationArrived += OnRssi;
            s.Processor.NotificationArrived += (sender, e) => Interlocked.Increment(ref all);
            s.Modem.SendUnsolicited("+ZEND");
            s.Modem.SendUnsolicited("^RSSI:99");

            // The counter reaching 2 shows that both notifications were delivered before rssiOnly
            // is checked.
            ModemSession.Eventually(() => all == 2);
            Thread.Sleep(100);
            // ^RSSI:99 is expected to map to SignalLevel.NoSignal.
            lock (rssiOnly) Assert.Equal(SignalLevel.NoSignal, Assert.IsType<RssiResponse>(Assert.Single(rssiOnly)).RssiValue);
        }

        [Fact]
        public void DeviceAndSimIdentity()
        {
            using var s = new ModemSession();
            Assert.Equal("huawei", s.Reply<ManufacturerQueryResponse>(new ManufacturerQueryCommand()).Manufacturer);
            Assert.Equal("E1550", s.Reply<ProductModelQueryResponse>(new ProductModelQueryCommand()).Model);
            Assert.Equal("CD1E3SCU", s.Reply<HardwareVersionQueryResponse>(new HardwareVersionQueryCommand()).HardwareVersion);
            Assert.Equal("286019876543210", s.Reply<ImsiQueryResponse>(new ImsiQueryCommand()).Imsi);
            Assert.Equal("8990011234567890123", s.Reply<E182EIccidQueryResponse>(new E182EIccidQueryCommand()).Iccid);
            Assert.Equal("8990011234567890123", s.Reply<IccidQueryResponse>(new IccidQueryCommand()).Iccid);
        }

        [Fact]
        public void NetworkRegistrationOperatorAndSignal()
        {
            using var s = new ModemSession();
            var creg = s.Reply<NetworkRegistrationResponse>(new NetworkRegistrationQueryCommand());
            Assert.Equal(NetworkRegistrationState.LocalNetworkIsRegistered, creg.RegistrationState);
            var cops = s.Reply<NetworkRegistrationStatusResponse>(new NetworkRegistrationStatusCommand());
            Assert.Equal((NetworkSelectionMode.Automatic, "Mobile One", NetworkAccessType.Utran), (cops.Mode, cops.Operator, cops.NetworkAccess));
            var csq = s.Reply<SignalLevelResponse>(new SignalLevelQueryCommand());
            Assert.Equal((17, 99), (csq.Rssi, csq.BitErrorRate));

            // Manual selection of another operator changes what the next COPS query reports,
            // because state carries across commands within a session.
            s.Ok(new OperatorSelectorCommand(NetworkSelectionMode.Manual, OperatorIdentifierFormat.LongAlphaNumeric, "Other Net"));
            cops = s.Reply<NetworkRegistrationStatusResponse>(new NetworkRegistrationStatusCommand());
            Assert.Equal((NetworkSelectionMode.Manual, "Other Net"), (cops.Mode, cops.Operator));

            // Setting CREG mode 2 makes the following registration query also report the location
            // area code and cell id.
            Assert.True(ModemSession.Wait(s.Processor.SendCommand("AT+CREG=2")).IsResponseParsed);
            creg = s.Reply<NetworkRegistrationResponse>(new NetworkRegistrationQueryCommand());
            Assert.Equal(("00C3", "0000A13F"), (creg.LocationAreaCode, creg.CellId));

            // Deregistering leaves the modem not registered and not searching.
            s.Ok(new OperatorSelectorCommand(NetworkSelectionMode.DeregisterFromNetwork));
            creg = s.Reply<NetworkRegistrationResponse>(new NetworkRegistrationQueryCommand());
            Assert.Equal(NetworkRegistrationState.NotRegisteredMsNotSearchingForNewOperators, creg.RegistrationState);
        }

        [Fact]
        public void TheRightPinUnlocksTheSimAndAWrongOneIsRefused()
        {
            using var s = new ModemSession();
            Assert.Equal(SimStatusType.PinRequired, s.Reply<PinOperationsResponse>(new PinOperationsCommand()).SimStatus);
            // With the default settings, 0000 is refused and 1234 unlocks. The refusal still
            // parses into a response with IsOk false and the error text.
            var wrong = s.Reply<PinOperationsResponse>(new PinOperationsCommand("0000"));
            Assert.False(wrong.IsOk);
            Assert.Equal("+CME ERROR: incorrect password", wrong.ErrorString);

            s.Ok(new PinOperationsCommand("1234"));
            Assert.Equal(SimStatusType.Ready, s.Reply<PinOperationsResponse>(new PinOperationsCommand()).SimStatus);
        }

        [Fact]
        public void ThreeWrongPinsAskForThePukWhichSetsANewPin()
        {
            using var s = new ModemSession();
            // Three wrong PINs in a row move the SIM to PukRequired, and the two-argument command
            // then sends the PUK and a new PIN.
            for (int i = 0; i < 3; i++) Assert.False(s.Reply<PinOperationsResponse>(new PinOperationsCommand("0000")).IsOk);
            Assert.Equal(SimStatusType.PukRequired, s.Reply<PinOperationsResponse>(new PinOperationsCommand()).SimStatus);

            s.Ok(new PinOperationsCommand("12345678", "4321"));
            Assert.Equal(SimStatusType.Ready, s.Reply<PinOperationsResponse>(new PinOperationsCommand()).SimStatus);
        }

        [Fact]
        public void PhonebookEntriesAreWrittenReadAndDeleted()
        {
            using var s = new ModemSession();
            // The storage is selected first, so the write and the reads that follow act on SM.
            s.Ok(new PhonebookStorageAreaCommand("SM"));
            s.Ok(new HuaweiPhonebookWriterCommand(1, "+3612345678", PhonebookNumberType.InternationalCall, "Alice", PhonebookEntryEncoding.Raw));
            var memory = s.Reply<PhoneBookMemoryQueryResponse>(new PhoneBookMemoryQueryCommand());
            // StorageLocation keeps its quotes as received.
            Assert.Equal(("\"SM\"", 1, 250), (memory.StorageLocation, memory.StorageInUse, memory.TotalStorageSize));
            var range = s.Reply<QueryPhonebookRangeResponse>(new QueryPhonebookRangeCommand());
            Assert.Equal(("(1-250)", 40, 14), (range.StorageRange, range.MaximumNumberLength, range.MaximumNameLength));

            // The same entry is read with both reader forms, and the second form returns only the
            // index, number and text.
            var huawei = Assert.Single(s.Reply<PhonebookEntryReaderResponse>(new HuaweiPhonebookReaderCommand(1, 10)).EntryList);
            Assert.Equal((1, "+3612345678", PhonebookNumberType.InternationalCall, "Alice", PhonebookEntryEncoding.Raw),
                (huawei.IndexOnTheStorageArea, huawei.Number, huawei.NumberType, huawei.Text, huawei.Encoding));
            var zte = Assert.Single(s.Reply<PhonebookEntryReaderResponse>(new ZtePhonebookReaderCommand(1)).EntryList);
            Assert.Equal((1, "+3612345678", "Alice"), (zte.IndexOnTheStorageArea, zte.Number, zte.Text));

            // An 18-character name is over the 14-character limit reported above, so the write is
            // refused and flagged by IsTextTooLong.
            var tooLong = s.Run(new HuaweiPhonebookWriterCommand(2, "123", PhonebookNumberType.NonInternational, "A much longer name", PhonebookEntryEncoding.Gsm07));
            Assert.False(tooLong.Response.IsOk);
            Assert.True(tooLong.IsTextTooLong);

            s.Ok(new PhonebookEntryDeleteCommand(1));
            // After deletion, a range read reports IsEntryNotFound instead of returning an empty
            // list.
            var none = s.Reply<PhonebookEntryReaderResponse>(new ZtePhonebookReaderCommand(1, 10));
            Assert.False(none.IsOk);
            Assert.True(none.IsEntryNotFound);
        }

        [Fact]
        public void SmsAreStoredSentListedReadAndDeleted()
        {
            using var s = new ModemSession();
            s.Ok(new SmsMessageFormatSetCommand(ShortMessageFormat.Pdu));
            s.Ok(new CnmiCommand(SmsNotificationMode.SendMessageDirectly));
            // SendMessageDirectly must go out as AT+CNMI=1, which is checked in the raw command
            // log.
            Assert.Contains("AT+CNMI=1", s.Modem.ReceivedCommands);

            // The first step only brings the "> " prompt. The continue command then supplies the
            // PDU ended by Ctrl-Z and returns the storage index.
            Assert.Contains(">", ModemSession.Wait(s.Processor.SendCommand("AT+CMGW=23")).ResponseText);
            int stored = s.Reply<CmgwResponse>(new CmgwContinueCommand(SubmitPdu + CtrlZ)).MessageIndex;
            // Sending from storage returns a message reference above 0.
            Assert.True(s.Reply<SendStoredSmsResponse>(new SendStoredSmsCommand(stored)).MessageIndex > 0);
            Assert.Contains(">", ModemSession.Wait(s.Processor.SendCommand("AT+CMGS=23")).ResponseText);
            // The continue step of CMGS is parsed into the same response type as that of CMGW.
            Assert.True(s.Reply<CmgwResponse>(new CmgsContinueCommand(SubmitPdu + CtrlZ)).MessageIndex > 0);

            s.Modem.SendUnsolicited("sms " + DeliverPdu);
            // The listing holds the stored message, now marked Sent, followed by the delivered
            // one.
            var items = s.Reply<CgmlExecutionResponse>(new CmglExecutionCommand(SmsStatus.AnyMessage)).SmsItems;
            Assert.Equal(2, items.Count);
            Assert.Equal((stored, SmsStatus.Sent, SubmitPdu), (items[0].Index, items[0].Status, items[0].Pdu));
            int received = items[1].Index;
            Assert.Equal((SmsStatus.UnRead, DeliverPdu), (items[1].Status, items[1].Pdu));

            var read = s.Reply<CmgrExecutionResponse>(new CmgrExecutionCommand(received)).Item;
            // Reading a message changes its status from UnRead to Read.
            Assert.Equal((received, SmsStatus.Read, DeliverPdu), (read.Index, read.Status, read.Pdu));

            // A sender's name (the alpha field) in the header may hold O and K.
            var named = new CmglExecutionCommand().ParseResponse("\r\n+CMGL: 3,1,\"KOKO\",23\r\n" + SubmitPdu + "\r\n\r\nOK\r\n");
            var item = Assert.Single(Assert.IsType<CgmlExecutionResponse>(named).SmsItems);
            Assert.Equal(("\"KOKO\"", SubmitPdu), (item.Reserved, item.Pdu));
            // A +CMGR header whose status field is the text "OK" must not end the parse early
            // either.
            var one = new CmgrExecutionCommand(3).ParseResponse("\r\n+CMGR: 1,\"OK\",23\r\n" + SubmitPdu + "\r\n\r\nOK\r\n");
            Assert.Equal(SubmitPdu, Assert.IsType<CmgrExecutionResponse>(one).Item.Pdu);

            s.Ok(new CmgdCommand(received));
            Assert.Equal("+CMS ERROR: 321", s.Reply<CmgrExecutionResponse>(new CmgrExecutionCommand(received)).ErrorString);
            // Deleting all messages empties storage, so reading even the stored message's index
            // fails.
            s.Ok(new CmgdCommand(DeleteSmsFlag.DeleteAllMessages));
            Assert.False(s.Reply<CmgrExecutionResponse>(new CmgrExecutionCommand(stored)).IsOk);
        }

        [Fact]
        public void SystemConfigurationIsSetAndRead()
        {
            // The roaming=1 setting is passed to the Modem, which makes both SYSINFO forms report
            // roaming.
            using var s = new ModemSession("roaming=1");
            s.Ok(new AtCfunSet(OperationModeResponse.OperationModes.Online));
            var config = s.Reply<AtSysCfgResponse>(new AtSysCfgRead());
            Assert.Equal(AtSysCfgResponse.NetworkMode.AutomaticSearch, config.Mode);
            // The response that was read is edited and sent back whole, so only the network mode
            // changes.
            config.Mode = AtSysCfgResponse.NetworkMode.WcdmaOnly;
            s.Ok(new AtSysCfgSet(config));
            Assert.Equal(AtSysCfgResponse.NetworkMode.WcdmaOnly, s.Reply<AtSysCfgResponse>(new AtSysCfgRead()).Mode);

            var info = s.Reply<AtSysInfoResponse>(new AtSysInfo());
            Assert.Equal((AtSysInfoResponse.SrvStatus.ValidService, true), (info.ModemStatus, info.IsRoaming));
            var infoEx = s.Reply<AtSysInfoResponseEx>(new AtSysInfoEx());
            Assert.Equal((AtSysInfoResponse.SrvStatus.ValidService, true), (infoEx.ModemStatus, infoEx.IsRoaming));

            s.Ok(new AtzOprtSet(AtzOprtResponse.DevicePowerMode.Online));
            // Online power mode must go out as AT+ZOPRT=5.
            Assert.Contains("AT+ZOPRT=5", s.Modem.ReceivedCommands);
            var zpas = s.Reply<ZPasResponse>(new ZPasCommand());
            Assert.Equal(("UMTS", "CS_PS"), (zpas.NetworkType, zpas.ServerDomain));
            var zsnt = s.Reply<ZSntResponse>(new ZSntReadCommand());
            Assert.Equal((0, 0, 0), (zsnt.CmMode, zsnt.NetSelMode, zsnt.PrefAcq));

            // Fail makes the modem answer AT+ZPAS with ERROR, which still parses into a
            // ZPasResponse with IsOk false.
            s.Modem.Fail = "AT+ZPAS";
            var refused = s.Reply<ZPasResponse>(new ZPasCommand());
            Assert.Equal((false, "ERROR"), (refused.IsOk, refused.ErrorString));
        }
    }
}
