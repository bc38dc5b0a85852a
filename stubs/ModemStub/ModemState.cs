// Plain stand-in for a 3G USB modem's AT port: the modem's state (from modem.settings, then changed
// only by what it is sent) and the reply to each command (verbose, without the echo).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace ModemStub;

internal sealed class ModemState
{
    public const string Ok = "\r\nOK\r\n", Error = "\r\nERROR\r\n";

    private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
    {
        ["manufacturer"] = "huawei", ["model"] = "E1550", ["hwver"] = "CD1E3SCU", ["imsi"] = "286019876543210",
        ["iccid"] = "8990011234567890123", ["pin"] = "1234", ["puk"] = "12345678", ["rssi"] = "17",
        ["operator"] = "Mobile One", ["roaming"] = "0", ["pinlock"] = "1", ["lac"] = "00C3", ["ci"] = "0000A13F",
    };

    private static readonly string[] Known = ("E Z +CGMI +CGMM ^HWVER +CIMI ^ICCID +CRSM +CLAC +CSQ +CREG +COPS +CPIN +CPBS +CPBR ^CPBR"
        + " +CPBW ^CPBW +CMGF +CNMI +CMGL +CMGR +CMGD +CMGW +CMGS +CMSS +CFUN ^SYSCFG ^SYSINFO ^SYSINFOEX +ZOPRT +ZPAS +ZSNT ^DSFLOWRPT").Split(' ');

    private sealed record Entry(string Number, int Type, string Text, int Encoding);
    private sealed class Sms { public int Stat; public string Pdu; }

    private readonly Dictionary<string, string> cfg;
    private readonly Dictionary<string, SortedDictionary<int, Entry>> books = new()
    {
        ["SM"] = new(), ["ON"] = new(), ["EN"] = new(),
    };
    private readonly Sms[] sms = new Sms[21]; // places 1..20
    private string pin, sim, book = "SM", copsOper, argsText; // argsText: the last command after its name, quotes kept
    private int pinTries = 3, cregN, copsMode, copsFormat, copsAct = 2, cfun = 1, reference;
    private string[] syscfg = { "2", "0", "3FFFFFFF", "1", "2" }, zsnt = { "0", "0", "0" };

    public bool Echo = true;

    // "+CMGS=" or "+CMGW=" while the PDU after the "> " prompt is awaited, else null.
    public string AwaitingPdu;

    public ModemState(IDictionary<string, string> settings)
    {
        cfg = new Dictionary<string, string>(Defaults, StringComparer.OrdinalIgnoreCase);
        foreach (var kv in settings ?? new Dictionary<string, string>()) cfg[kv.Key.Trim()] = kv.Value.Trim();
        pin = cfg["pin"];
        sim = cfg["pinlock"] == "0" ? "READY" : "SIM PIN";
    }

    // key=value lines, '#' comments. null: modem.settings next to the program, if any (else defaults).
    public static Dictionary<string, string> LoadSettings(string path)
    {
        if (path == null && !File.Exists(path = Path.Combine(AppContext.BaseDirectory, "modem.settings"))) return null;
        var result = new Dictionary<string, string>();
        foreach (string[] kv in File.ReadLines(path).Select(l => l.Trim().Split('=', 2)))
            if (kv.Length == 2 && !kv[0].StartsWith('#')) result[kv[0]] = kv[1];
        return result;
    }

    private bool Service => copsMode != 2 && cfun != 0 && cfun != 4 && cfun != 7;
    private bool Roaming => cfg["roaming"] == "1";
    private int Sv(int value) => Service ? value : 0;

    private static string R(params string[] lines) => string.Concat(lines.Select(l => "\r\n" + l + "\r\n")) + Ok;
    private static string Cme(string text) => "\r\n+CME ERROR: " + text + "\r\n";
    private static string Cms(int code) => "\r\n+CMS ERROR: " + code + "\r\n";
    private static int? N(string s) => int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v) ? v : null;
    private static bool In(string s, int min, int max) => N(s) is int v && v >= min && v <= max;
    private static bool Hex(string s) => s.Length > 0 && s.All(char.IsAsciiHexDigit);

    private static string Set(string[] a, int min, int max, Action<int> apply)
    {
        if (a.Length != 1 || !In(a[0], min, max)) return Error;
        apply(N(a[0]).Value);
        return Ok;
    }

    // Reply to one command line (without CR).
    public string Execute(string line)
    {
        string s = Normalize(line.Trim());
        if (!s.StartsWith("AT", StringComparison.OrdinalIgnoreCase)) return Error;
        s = s.Substring(2);
        int i = s.Length;
        if (s.StartsWith('+') || s.StartsWith('^'))
            for (i = 1; i < s.Length && char.IsLetterOrDigit(s[i]);) i++;
        string name = s.Substring(0, i).ToUpperInvariant(), rest = argsText = s.Substring(i);
        if (rest == "" || rest == "?" || rest == "=?") return Dispatch(name + rest, null);
        return rest[0] == '=' ? Dispatch(name + "=", SplitArgs(rest.Substring(1))) : Error;
    }

    // Drops spaces next to '=', ',' and '?' outside quotes.
    private static string Normalize(string s) =>
        Regex.Replace(s, "\"[^\"]*\"|\\s*([=,?])\\s*", m => m.Groups[1].Success ? m.Groups[1].Value : m.Value);

    // Splits at commas outside quotes and drops the quotes.
    private static string[] SplitArgs(string s)
    {
        var args = new List<string> { "" };
        bool quoted = false;
        foreach (char c in s)
        {
            if (c == '"') quoted = !quoted;
            else if (c == ',' && !quoted) args.Add("");
            else args[^1] += c;
        }
        return args.ToArray();
    }

    private string Dispatch(string k, string[] a)
    {
        switch (k)
        {
            // ATZ only answers OK here and restores nothing, whereas V.250 ATZ resets settings
            // such as echo to the stored profile.
            case "": case "Z": return Ok;
            case "E": case "E0": Echo = false; return Ok;
            case "E1": Echo = true; return Ok;
            case "+CGMI": return R(cfg["manufacturer"]);
            case "+CGMM": return R(cfg["model"]);
            case "^HWVER": return R("^HWVER:" + cfg["hwver"]);
            case "+CIMI": return R(cfg["imsi"]);
            case "^ICCID?": return R("^ICCID: " + SimIccid());
            case "+CRSM=": return string.Join(",", a) == "176,12258,0,0,10" ? R("+CRSM: 144,0," + SimIccid()) : Error;
            case "+CLAC": return R(Known);
            case "+CSQ": return R("+CSQ: " + cfg["rssi"] + ",99");
            case "+CREG?":
                string location = cregN == 2 ? $",\"{cfg["lac"]}\",\"{cfg["ci"]}\"" : "";
                return R($"+CREG: {cregN},{(Service ? (Roaming ? 5 : 1) : 0)}" + location);
            // Under 27.007, +CREG=1 or 2 also turns on unsolicited +CREG result codes when
            // registration changes. Here the value only shapes the +CREG? reply, and no such code
            // is ever sent.
            case "+CREG=": return Set(a, 0, 2, v => cregN = v);
            case "+COPS?": return R(copsMode == 2 ? "+COPS: 2" : $"+COPS: {copsMode},{copsFormat},\"{copsOper ?? cfg["operator"]}\",{copsAct}");
            case "+COPS=": return Cops(a);
            case "+CPIN?": return R("+CPIN: " + sim);
            case "+CPIN=": return Cpin(a);
            case "+CPBS?": return R($"+CPBS: \"{book}\",{books[book].Count},250");
            case "+CPBS=":
                if (a.Length != 1 || !books.ContainsKey(a[0].ToUpperInvariant())) return Error;
                book = a[0].ToUpperInvariant();
                return Ok;
            case "+CPBR=?": return R("+CPBR: (1-250),40,14");
            case "+CPBR=": case "^CPBR=": return Cpbr(a, k[0] == '^');
            case "+CPBW=": case "^CPBW=": return Cpbw(a);
            // Under 27.005, +CMGF=1 switches listing, reading and sending to text mode. Here the
            // value is checked but ignored, and +CMGL, +CMGR and +CMGS stay in PDU format.
            case "+CMGF=": return Set(a, 0, 1, v => { });
            // Under 27.005, the +CNMI values decide whether new-message indications are sent. Here
            // they are only checked as numbers and not stored, so Unsolicited sends +CMTI whatever
            // they were.
            case "+CNMI=": return a.Length <= 5 && a.All(x => x == "" || N(x) != null) ? Ok : Error;
            case "+CMGL": return Cmgl(0);
            case "+CMGL=": return a.Length == 1 && In(a[0], 0, 4) ? Cmgl(N(a[0]).Value) : Error;
            case "+CMGR=":
                if (a.Length != 1) return Error;
                if (At(a[0]) is not Sms m) return Cms(321);
                string reply = R($"+CMGR: {m.Stat},,{Length(m.Pdu)}\r\n{m.Pdu}");
                if (m.Stat == 0) m.Stat = 1;
                return reply;
            case "+CMGD=": return Cmgd(a);
            case "+CMGS=": case "+CMGW=":
                if (a.Length > 2 || !In(a[0], 1, 255)) return Error;
                AwaitingPdu = k;
                return "\r\n> ";
            // Unlike a real modem, +CMSS transmits nothing. It only moves a stored unsent message
            // (status 2) to sent (status 3) and returns the next reference number.
            case "+CMSS=":
                if (a.Length > 3) return Error;
                if (At(a[0]) is not Sms sent) return Cms(321);
                if (sent.Stat == 2) sent.Stat = 3;
                return R("+CMSS: " + ++reference);
            case "+CFUN?": return R("+CFUN: " + cfun);
            case "+CFUN=":
                if (a.Length > 2 || N(a[0]) is not (0 or 1 or 4 or 5 or 6 or 7)) return Error;
                cfun = N(a[0]).Value;
                return Ok;
            case "^SYSCFG?": return R("^SYSCFG:" + string.Join(",", syscfg));
            case "^SYSCFG=":
                if (a.Length != 5 || N(a[0]) is not (2 or 13 or 14 or 16) || !In(a[1], 0, 3) || !Hex(a[2])
                    || !In(a[3], 0, 2) || !In(a[4], 0, 4)) return Error;
                syscfg = a.Select(x => x.ToUpperInvariant()).ToArray();
                return Ok;
            case "^SYSINFO": return R($"^SYSINFO:{Sv(2)},{Sv(3)},{Sv(Roaming ? 1 : 0)},{Sv(5)},{SimState()},,{Sv(4)}");
            case "^SYSINFOEX": return R($"^SYSINFOEX:{Sv(2)},{Sv(3)},{Sv(Roaming ? 1 : 0)},{SimState()},,{Sv(5)},{Sv(4)}");
            case "+ZOPRT=": return Set(a, int.MinValue, int.MaxValue, v => { });
            case "+ZPAS?": return R(Service ? "+ZPAS: \"UMTS\",\"CS_PS\"" : "+ZPAS: \"No Service\",\"CS_ONLY\"");
            case "+ZSNT?": return R("+ZSNT: " + string.Join(",", zsnt));
            case "+ZSNT=":
                if (a.Length != 3 || !a.All(x => In(x, 0, 2))) return Error;
                zsnt = a;
                return Ok;
            case "^DSFLOWRPT=": return Set(a, 0, 1, v => { });
            default: return Error;
        }
    }

    // The ICCID as the SIM stores it: padded with F to 20 characters, each pair swapped.
    private string SimIccid()
    {
        string iccid = cfg["iccid"].PadRight(20, 'F');
        var sb = new StringBuilder();
        for (int i = 0; i + 1 < iccid.Length; i += 2) sb.Append(iccid[i + 1]).Append(iccid[i]);
        return sb.ToString();
    }

    private int SimState() => sim == "READY" ? 1 : 0;

    private string Cops(string[] a)
    {
        if (a.Length > 4 || !In(a[0], 0, 4) || a.Length > 1 && a[1] != "" && !In(a[1], 0, 2)
            || a.Length > 3 && a[3] != "" && !In(a[3], 0, 7)) return Error;
        int mode = N(a[0]).Value;
        string oper = a.Length > 2 && a[2] != "" ? a[2] : null;
        if ((mode == 1 || mode == 4) && oper == null) return Error;
        if (oper != null && !argsText.Contains('"')) return Error; // <oper> is a string: quoted
        if (a.Length > 1 && a[1] != "") copsFormat = N(a[1]).Value;
        if (mode == 3) return Ok; // sets the format only
        if (a.Length > 3 && a[3] != "") copsAct = N(a[3]).Value;
        copsMode = mode;
        copsOper = oper;
        return Ok;
    }

    private string Cpin(string[] a)
    {
        if (a.Length == 1)
        {
            if (sim == "SIM PUK") return Cme("SIM PUK required");
            if (a[0] == pin) { sim = "READY"; pinTries = 3; return Ok; }
            if (sim == "SIM PIN" && --pinTries == 0) sim = "SIM PUK";
            return Cme("incorrect password");
        }
        if (a.Length != 2) return Error;
        if (a[0] != cfg["puk"]) return Cme("incorrect password");
        (pin, sim, pinTries) = (a[1], "READY", 3);
        return Ok;
    }

    private string Cpbr(string[] a, bool huawei)
    {
        if (a.Length > 2 || N(a[0]) == null || a.Length == 2 && N(a[1]) == null) return Error;
        int from = N(a[0]).Value, to = N(a[^1]).Value;
        if (from < 1 || to > 250 || to < from) return Cme("invalid index");
        string[] lines = books[book].Where(e => e.Key >= from && e.Key <= to).Select(e =>
            $"{(huawei ? '^' : '+')}CPBR: {e.Key},\"{e.Value.Number}\",{e.Value.Type},\"{e.Value.Text}\""
            + (huawei ? "," + e.Value.Encoding : "")).ToArray();
        return lines.Length == 0 ? Cme("not found") : R(lines);
    }

    private string Cpbw(string[] a)
    {
        if (a.Length > 5 || N(a[0]) is not int index) return Error;
        if (index < 1 || index > 250) return Cme("invalid index");
        if (a.Length == 1) { books[book].Remove(index); return Ok; }
        string number = a[1], text = a.Length > 3 ? a[3] : "";
        int type = a.Length > 2 ? N(a[2]) ?? -1 : number.StartsWith('+') ? 145 : 129;
        int encoding = a.Length > 4 ? N(a[4]) ?? -1 : 0;
        if (type < 128 || type > 255 || encoding < 0 || encoding > 1) return Error;
        if (number.Length > 40) return Cme("dial string too long");
        // With encoding 1 (UCS2) the text is hex, four characters per letter.
        if (text.Length > (encoding == 1 ? 56 : 14)) return Cme("text string too long");
        books[book][index] = new Entry(number, type, text, encoding);
        return Ok;
    }

    // TPDU length as in 27.005: PDU octets minus the SMSC part (first octet + 1).
    private static int Length(string pdu)
    {
        int octets = pdu.Length / 2, smsc = Convert.ToInt32(pdu.Substring(0, 2), 16);
        return smsc + 1 <= octets ? octets - smsc - 1 : octets;
    }

    // The PDU in upper case, null when it is not whole octets of hex.
    private static string CleanPdu(string pdu)
    {
        pdu = pdu.Trim().ToUpperInvariant();
        return pdu.Length % 2 == 0 && Hex(pdu) ? pdu : null;
    }

    // Stores a message at the first free place and returns it, 0 when the store is full.
    private int Store(string pdu, int stat)
    {
        int index = Enumerable.Range(1, 20).FirstOrDefault(i => sms[i] == null);
        if (index != 0) sms[index] = new Sms { Stat = stat, Pdu = pdu };
        return index;
    }
    private Sms At(string s) => In(s, 1, 20) ? sms[N(s).Value] : null;

    // The PDU follows its header line after a single CRLF, as the engine's SmsItem parser expects.
    private string Cmgl(int stat)
    {
        var lines = new List<string>();
        for (int i = 1; i <= 20; i++)
        {
            Sms m = sms[i];
            if (m == null || stat != 4 && m.Stat != stat) continue;
            lines.Add($"+CMGL: {i},{m.Stat},,{Length(m.Pdu)}\r\n{m.Pdu}");
            if (m.Stat == 0) m.Stat = 1;
        }
        return R(lines.ToArray());
    }

    private string Cmgd(string[] a)
    {
        if (a.Length > 2 || N(a[0]) == null || a.Length == 2 && !In(a[1], 0, 4)) return Error;
        int flag = a.Length == 2 ? N(a[1]).Value : 0;
        if (flag == 0 && !In(a[0], 1, 20)) return Cms(321);
        int[] gone = flag switch { 1 => new[] { 1 }, 2 => new[] { 1, 3 }, 3 => new[] { 1, 2, 3 }, _ => new[] { 0, 1, 2, 3 } };
        for (int i = 1; i <= 20; i++)
            if (flag == 0 ? i == N(a[0]) : sms[i] != null && gone.Contains(sms[i].Stat)) sms[i] = null;
        return Ok;
    }

    // Reply to the PDU that followed the "> " prompt (up to Ctrl-Z).
    public string Pdu(string pdu)
    {
        string command = AwaitingPdu;
        AwaitingPdu = null;
        pdu = CleanPdu(pdu);
        if (pdu == null) return Cms(304);
        // Unlike a real modem, +CMGS sends nothing to a network and stores nothing. A well-formed
        // PDU only advances the reference counter, which +CMSS shares.
        if (command == "+CMGS=") return R("+CMGS: " + ++reference);
        int index = Store(pdu, 2);
        return index == 0 ? Cms(322) : R("+CMGW: " + index);
    }

    public string CancelPdu()
    {
        AwaitingPdu = null;
        return Ok;
    }

    // Text to send for an unsolicited line ("sms <pdu>" stores a received message), null for an empty line.
    public string Unsolicited(string line)
    {
        line = (line ?? "").Trim();
        if (line.Length == 0) return null;
        if (!line.StartsWith("sms ", StringComparison.OrdinalIgnoreCase)) return "\r\n" + line + "\r\n";
        string pdu = CleanPdu(line.Substring(4)) ?? throw new ArgumentException("Not a hex PDU: " + line.Substring(4));
        int index = Store(pdu, 0);
        if (index == 0) throw new InvalidOperationException("The SM message store is full");
        return $"\r\n+CMTI: \"SM\",{index}\r\n";
    }
}
