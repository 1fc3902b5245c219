/*
 * Classifies Wi-Fi signal strength as Poor, Fair or Good from the average of recent samples, using
 * hysteresis so the state does not flicker near a threshold. addNetworkInfo records a sample only
 * while the interface is WiFi, and calcUpdate refreshes thresholds from the registry, drops stale
 * samples, averages the rest and moves the state. The SignalQuality setter raises
 * SignalQualityChanged only on an actual change. Callers feed samples with addNetworkInfo and then
 * call calcUpdate; clear resets everything to Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldeTro;
using DevAppToCacheService_EPP;

namespace DraroTix.Model
{
    public class WlanSignalQuality
    {
        /// <summary>
        /// Samples are compared against these thresholds on the same scale as the values passed to
        /// addNetworkInfo.
        /// </summary>
        public const double WlanGoodThresholdDefault = -67;
        public const double WlanFairThresholdDefault = -75;
        public const double WlanHysteresisDefault = 3;
        public const int WlanMinSamplesDefault = 3;
        public const int WlanSamplesMaxAgeSecondsDefault = 8;

        public delegate void WlanSignalQualityChangedDelegate(QualityType qt);
        /// <summary>
        /// Raised synchronously on the thread that calls calcUpdate or clear, and only when the
        /// value differs from the current one.
        /// </summary>
        public event WlanSignalQualityChangedDelegate SignalQualityChanged;

        public enum QualityType { Unknown, Poor, Fair, Good };

        private QualityType _sqt = QualityType.Unknown;

        private double _wlanGoodThreshold = WlanGoodThresholdDefault;
        private double _wlanFairThreshold = WlanFairThresholdDefault;
        private double _wlanHysteresis = WlanHysteresisDefault;
        private int _wlanMinSamples = WlanMinSamplesDefault;
        private int _wlanSamplesMaxAgeSeconds = WlanSamplesMaxAgeSecondsDefault;


        private struct WlanSample
        {
            public DateTime timestamp;
            public double signalQuality;
        }

        /// <summary>
        /// Kept in arrival order, oldest first, which the age pruning in calcUpdate relies on.
        /// </summary>
        private List<WlanSample> _sq = new List<WlanSample>();

        public WlanSignalQuality()
        {
        }

        public bool IsWlan { get; private set; }
        public QualityType SignalQuality
        {
            get { return _sqt; }
            set
            {
                if (_sqt != value)
                {
                    _sqt = value;
                    SignalQualityChanged?.Invoke(value);
                }
            }
        }

        public void clear()
        {
            _sq.Clear();
            IsWlan = false;
            SignalQuality = QualityType.Unknown;
        }

        /// <summary>
        /// A non-WiFi report only clears IsWlan; earlier samples stay until pruned by age, so if
        /// WiFi returns quickly they still count in the average.
        /// </summary>
        public void addNetworkInfo(S2cNetworkStateInfo.Types.NetworkInterfaceType interfaceType, double wlanSignalQuality)
        {
            // only WiFi counts
            IsWlan = interfaceType == S2cNetworkStateInfo.Types.NetworkInterfaceType.Wifi;
            if (IsWlan)
            {
                _sq.Add(new WlanSample { signalQuality = wlanSignalQuality, timestamp = DateTime.UtcNow });
            }
        }

        public void calcUpdate()
        {
            if (IsWlan)
            {
                // Each registry value that is null falls back to its default; the registry's
                // "poor" WiFi threshold is the Fair boundary here.
                _wlanFairThreshold = CytelioRegistry.Instance.NetworkInfoThresholdWifiPoor ?? WlanFairThresholdDefault;
                _wlanHysteresis = CytelioRegistry.Instance.NetworkInfoHysteresisWifiPoor ?? WlanHysteresisDefault;
                _wlanSamplesMaxAgeSeconds = (int)(CytelioRegistry.Instance.NetworkInfoWifiSampleSecs ?? WlanSamplesMaxAgeSecondsDefault);
                _wlanMinSamples = (int)(CytelioRegistry.Instance.NetworkInfoWifiMinSamples ?? WlanMinSamplesDefault);
                // Not overriding _wlanGoodThreshold, because there is no such threshold yet, only like _wlanGoodThresholdPoor on the backend.
                _wlanGoodThreshold = WlanGoodThresholdDefault > _wlanFairThreshold ? WlanGoodThresholdDefault : _wlanFairThreshold + 2 * _wlanHysteresis;
            }
            // remove old samples
            DateTime timenow = DateTime.UtcNow;
            // Drops samples from the front while they are older than the maximum age and stops at
            // the first fresh one. This runs even when not on WiFi.
            while (_sq.Count > 0)
            {
                WlanSample sampleFirst = _sq.First();
                if ((timenow - sampleFirst.timestamp).TotalSeconds <= _wlanSamplesMaxAgeSeconds)
                    break;
                _sq.RemoveAt(0);
            }

            // With fewer than the minimum number of fresh samples, the current quality is kept
            // unchanged.
            if (IsWlan && _sq.Count >= _wlanMinSamples)
            {
                // do we have enough recent samples for good decision?
                double avg = 0;
                foreach (WlanSample sample in _sq)
                {
                    avg += sample.signalQuality;
                }
                avg /= _sq.Count;
                switch (SignalQuality)
                {
                    // Moving up from Poor needs a margin: with defaults, an average of -73 stays
                    // Poor (Fair needs -72), and -64 jumps straight to Good.
                    case QualityType.Poor:
                        // check if we need to upgrade to a better quality with hysteresis
                        if (avg >= _wlanGoodThreshold + _wlanHysteresis)
                        {
                            SignalQuality = QualityType.Good;
                        }
                        else if (avg >= _wlanFairThreshold + _wlanHysteresis)
                        {
                            SignalQuality = QualityType.Fair;
                        }
                        else
                        {
                            SignalQuality = QualityType.Poor;
                        }
                        break;
                    // Dropping from Fair to Poor has no margin and happens below -75 with
                    // defaults; rising to Good needs -64.
                    case QualityType.Fair:
                        // check if we need to degrade or upgrade quality
                        if (avg < _wlanFairThreshold)
                        {
                            SignalQuality = QualityType.Poor;
                        }
                        else if (avg >= _wlanGoodThreshold + _wlanHysteresis)
                        {
                            SignalQuality = QualityType.Good;
                        }
                        else
                        {
                            SignalQuality = QualityType.Fair;
                        }
                        break;
                    // From Unknown or Good the plain thresholds apply, so with defaults Good falls
                    // to Fair below -67 and to Poor below -75.
                    case QualityType.Unknown:
                    case QualityType.Good:
                    default:
                        if (avg < _wlanFairThreshold)
                        {
                            SignalQuality = QualityType.Poor;
                        }
                        else if (avg < _wlanGoodThreshold)
                        {
                            SignalQuality = QualityType.Fair;
                        }
                        else
                        {
                            SignalQuality = QualityType.Good;
                        }
                        break;
                }
            }
            else if (!IsWlan)
            {
                SignalQuality = QualityType.Unknown;
            }

        }
    }
}
