/*
 * Notification carrying a raw RSSI integer and a SignalLevel derived from it in bands of six:
 * 26–31 VeryGood, 20–25 Good, 14–19 Fair, 8–13 Poor and 2–7 VeryPoor. Anything else maps to
 * NoSignal, including 0, 1, negative values and values above 31; 18, for example, gives Fair.
 */
namespace ATCommandProcessorEngine.Notifications.Huawei
{
    public sealed class RssiResponse : NotificationObject
    {
        private readonly int _rssiValue;

        public int Rssi
        {
            get
            {
                return _rssiValue;
            }
        }

        public SignalLevel RssiValue
        {
            get
            {
                if (_rssiValue > 25 && _rssiValue <= 31)
                {
                    return SignalLevel.VeryGood;
                }
                else if (_rssiValue <= 25 && _rssiValue > 19)
                {
                    return SignalLevel.Good;
                }
                else if (_rssiValue <= 19 && _rssiValue > 13)
                {
                    return SignalLevel.Fair;
                }
                else if (_rssiValue <= 13 && _rssiValue > 7)
                {
                    return SignalLevel.Poor;
                }
                else if (_rssiValue <= 7 && _rssiValue > 1)
                {
                    return SignalLevel.VeryPoor;
                }
                return SignalLevel.NoSignal;
            }
        }

        public RssiResponse(int rssiValue)
        {
            _rssiValue = rssiValue;
        }
    }
}
