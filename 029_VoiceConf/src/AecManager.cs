/*
 * Turns software echo cancellation and noise suppression on and off for the client's capture and
 * playback buffers through a single shared instance. Sound objects are registered first; EnableAec
 * then builds a full-duplex DirectSound pair with both capture effects, and DisableAec or Dispose
 * tears it down again.
 */
namespace VoiceConf
{
	using System;
	using System.Windows.Forms;

	using Microsoft.DirectX.DirectSound;


	internal class AecManager
	{
		/// <summary>
		/// Last instance created; the constructor overwrites it, so a direct new replaces what sGet
		/// returns.
		/// </summary>
		private static AecManager sThis;

		FullDuplex fullDuplexObj;
		PlaySnd playSound;
		RecordSound recordSound;
		bool enableManikinEchoCanceller=false;
		bool AECenabled=false;


		public AecManager()
		{
			sThis = this;
			enableManikinEchoCanceller = ConfigManager.sGet().readRegistryBool("EnableManikinEchoCanceller", enableManikinEchoCanceller);
		}
		~AecManager()
		{
			Dispose();
		}


		public static AecManager sGet()
		{
			if (sThis == null)
			{
				sThis = new AecManager();
			}
			return sThis;
		}

		/// <summary>
		/// Must run before EnableAec, which reads buffer descriptions and buffers from these
		/// objects.
		/// </summary>
		public void regVMInfo(PlaySnd playSnd, RecordSound recordSnd)
		{
			playSound = playSnd;
			recordSound = recordSnd;			
		}

		public bool EnableAec()
		{
			// Returns at once when already enabled, so repeated calls never build a second
			// full-duplex object.
			if (AECenabled)
			{
				return true;
			}
			try
			{
				DeviceConf devConf = VoiceManager.sGet().getDeviceConfiguration();
				CaptureBufferDescription csBufferDescr = recordSound.getCaptureBufferDescr();
				// Two software effects, Microsoft acoustic echo cancellation and noise
				// suppression; ControlEffects is set so the capture buffer accepts them.
				CaptureEffectDescription[] cEDescr= new CaptureEffectDescription[2];

				cEDescr[0] = new CaptureEffectDescription();
				cEDescr[0].GuidEffectsClass = DSoundHelper.CaptureEffectsClassAcousticEchoCancellation;
				cEDescr[0].GuidEffectsInstance = DSoundHelper.CaptureEffectsMsAcousticEchoCancellation;
				cEDescr[0].LocateInHardware = false;
				cEDescr[0].LocateInSoftware = true;
				cEDescr[1] = new CaptureEffectDescription();
				cEDescr[1].GuidEffectsClass = DSoundHelper.CaptureEffectsClassNoiseSuppression;
				cEDescr[1].GuidEffectsInstance = DSoundHelper.CaptureEffectsMsNoiseSuppression;
				cEDescr[1].LocateInHardware = false;
				cEDescr[1].LocateInSoftware = true;
				csBufferDescr.CaptureEffectDescription = cEDescr;
				csBufferDescr.ControlEffects = true;
				
				// The capture and playback buffers of the registered sound objects are passed by
				// reference, so FullDuplex can replace them with its own.
				fullDuplexObj = new FullDuplex(devConf.inputDevice.Guid(), devConf.outputDevice.Guid(), csBufferDescr,
					playSound.getPlayBufferDescr, VoiceManager.VoiceConfForm,
					CooperativeLevel.Priority, ref recordSound.captureBuffer, ref playSound.playbackBuffer);
			
				if (fullDuplexObj != null)
				{
					AECenabled = true;
					return (true);
				}
				else
					return (false);
			}
			catch (Exception)
			{
				// Any failure, including sound objects never registered, returns false and leaves
				// AECenabled cleared.
				return (false);
			}
		}

		/// <summary>
		/// The disposed object stays referenced here; AECactive still reports false because the
		/// flag is cleared.
		/// </summary>
		public bool DisableAec()
		{
			if (fullDuplexObj != null)
			{ fullDuplexObj.Dispose(); }
			AECenabled = false;
			return true;
		}

		public bool AECactive()
		{
			if (fullDuplexObj != null && AECenabled)
			{
				return true;
			}
			return false;
		}

		public void Dispose()
		{
			if (fullDuplexObj != null)
			{ fullDuplexObj.Dispose(); }
			AECenabled = false;
			// Clearing the reference makes a later DisableAec or Dispose skip disposal.
			fullDuplexObj = null;
		}
		
	}
}
