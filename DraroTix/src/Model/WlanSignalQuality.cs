using System;
using System.Collections.Generic;
using System.Linq;

namespace DraroTix.Model
{
	/// <summary>
	/// Tracks the Wi-Fi signal quality.
	/// Signal strength (dBm) is averaged over a short-lived sliding window of samples;
	/// whenever the average is in-range, is used to determine the quality level.
	/// Each transition is gated by a noise margin, so a poor signal won't
	/// flip the tray icon green and vice versa.
	/// Default quality is: Good >= -67 dBm, Fair [-75,-67), Poor < -75 dBm.
	/// </summary>
	public class WlanSignalQuality
	{
		public const double WlanGoodThresholdDefault = -67;       // dBm
		public const double WlanFairThresholdDefault = -75;       // dBm
		public const double WlanHysteresisDefault = 3;    // dB noise margin
		public const int WlanMinSamplesDefault = 3;       // samples needed before displaying anything
		public const int WlanSamplesMaxAgeSecondsDefault = 8;  // time window for averaging, fast reaction

		private double _wlanGoodThreshold = WlanGoodThresholdDefault;
		private double _wlanFairThreshold = WlanFairThresholdDefault;
		private double _wlanHysteresis = WlanHysteresisDefault;
		private int _wlanMinSamples = WlanMinSamplesDefault;
		private int _wlanSamplesMaxAgeSeconds = WlanSamplesMaxAgeSecondsDefault;

		public delegate void WlanSignalQualityChangedDelegate(QualityType qt);
		public event WlanSignalQualityChangedDelegate SignalQualityChanged;

		public enum QualityType { Unknown, Poor, Fair, Good };

		struct WlanSample
		{
			public double signalQuality;
			public DateTime timestamp;
		}

		/// <summary>
		/// Starts as Unknown, the enum's zero value.
		/// </summary>
		private QualityType _reportedQuality; // last reported quality level
		private List<WlanSample> _samples = new List<WlanSample>();

		public bool IsWlan { get; private set; } = false;
		public QualityType SignalQuality
		{
			get { return _reportedQuality; }
			set
			{
				// The event fires only on an actual change.
				if (_reportedQuality != value)
				{
					_reportedQuality = value;
					SignalQualityChanged?.Invoke(value);
				}
			}
		}

		public WlanSignalQuality()
		{
		}

		public void clear()
		{
			_samples.Clear();
			IsWlan = false;
			SignalQuality = QualityType.Unknown;
		}

		/// <summary>
		/// A non-wireless report sets IsWlan false without discarding stored samples. They age out
		/// in calcUpdate.
		/// </summary>
		public void addNetworkInfo(S2cNetworkStateInfo.Types.NetworkInterfaceType interfaceType, double wlanSignalQuality)
		{
			IsWlan = interfaceType == S2cNetworkStateInfo.Types.NetworkInterfaceType.Wifi;
			if (IsWlan)
			{
				_samples.Add(new WlanSample
				{
					signalQuality = wlanSignalQuality,
					timestamp = DateTime.UtcNow
				});
			}
		}

		/// <summary>
		/// Recalculate + update the current quality level using hysteresis
		/// </summary>
		public void calcUpdate()
		{
			// Registry overrides are re-read on every call while on Wi-Fi, so changes apply
			// without restart.
			if (IsWlan)
			{
				_wlanFairThreshold = CytelioRegistry.Instance.NetworkInfoThresholdWifiPoor ?? WlanFairThresholdDefault;  // Fair threshold
				_wlanHysteresis = CytelioRegistry.Instance.NetworkInfoHysteresisWifiPoor ?? WlanHysteresisDefault;		// Hysteresis (noise margin) between thresholds
				_wlanSamplesMaxAgeSeconds = (int)(CytelioRegistry.Instance.NetworkInfoWifiSampleSecs ?? (ulong)WlanSamplesMaxAgeSecondsDefault);	// Averaging window: fast reaction to Wi-Fi quality changes
				_wlanMinSamples = (int)(CytelioRegistry.Instance.NetworkInfoWifiMinSamples ?? (ulong)WlanMinSamplesDefault);			// Minimum samples needed before showing any Wi-Fi bands        
				// Example: with Fair -75 the default -67 is used. With Fair -60 and hysteresis 3,
				// Good becomes -54.
				_wlanGoodThreshold = (WlanGoodThresholdDefault > _wlanFairThreshold) ? WlanGoodThresholdDefault : _wlanFairThreshold + 2 * _wlanHysteresis;	// Good threshold, sligtly higher than Fair to avoid flickering
			}
			var now = DateTime.UtcNow;
			// Samples are appended in time order, so pruning from the front can stop at the first
			// one inside the window.
			while (_samples.Count > 0)
			{
				WlanSample sample = _samples.First();
				if ((now - sample.timestamp).TotalSeconds <= _wlanSamplesMaxAgeSeconds)
					break;
				_samples.RemoveAt(0);
			}

			// With fewer samples than the minimum, the current level is left unchanged.
			if (IsWlan && _samples.Count >= _wlanMinSamples)
			{
				double averageQuality = 0;
				foreach (var sample in _samples)
				{
					averageQuality += sample.signalQuality;
				}
				averageQuality /= _samples.Count;

				// Moving up requires threshold plus hysteresis. Moving down happens at the bare
				// threshold. Defaults: from Poor, Fair needs -72 and Good needs -64. Fair drops to
				// Poor below -75. Good drops to Fair below -67.
				switch (SignalQuality)
				{
					case QualityType.Poor:
						if (averageQuality >= (_wlanGoodThreshold + _wlanHysteresis))
						{							  
							SignalQuality = QualityType.Good;	// Poor -> Good
						}
						else if (averageQuality >= (_wlanFairThreshold + _wlanHysteresis))
						{
							SignalQuality = QualityType.Fair;	// Poor -> Fair
						}
						else
						{
							SignalQuality = QualityType.Poor;	// stay at Poor
						}
						break;

					case QualityType.Fair:
						if (averageQuality < (_wlanFairThreshold))
						{
							SignalQuality = QualityType.Poor;	// Fair -> Poor
						}
						else if (averageQuality >= (_wlanGoodThreshold + _wlanHysteresis))
						{
							SignalQuality = QualityType.Good;	// Fair -> Good
						}
						else
						{
							SignalQuality = QualityType.Fair;	// stay at Fair
						}
						break;

					default:  // Unknown or Good
						if (averageQuality < (_wlanFairThreshold))
						{
							SignalQuality = QualityType.Poor;	// -> Poor
						}
						else if (averageQuality < (_wlanGoodThreshold))
						{
							SignalQuality = QualityType.Fair;	// -> Fair
						}
						else
						{
							SignalQuality = QualityType.Good;	// -> Good
						}
						break;
				}
			}
			else
			{
				// On Wi-Fi with too few samples the previous level stays. Off Wi-Fi it becomes
				// Unknown.
				if (!IsWlan)
				{
					SignalQuality = QualityType.Unknown;
				}
			}
		}
	}
}
