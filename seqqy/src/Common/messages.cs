/*
 * Message types for events between parts of the app. The two image controls send ButtonPressed and
 * ToggleStateChanged through MessagingCenter. The empty classes carry no data, so their type alone
 * tells a subscriber which event happened, while the others carry values such as a tapped control,
 * chronometer readings or a heart rate.
 */
using System;
using Xamarin.Forms;
using Plugin.Vibrate;

namespace seqqy.Common {
    public class StartChronoMsg {
        public int id_utente;
    }
    public class ShowInterstitial {

    }
    public class InitManglerMsg {

    }
    public class ShutDownManglerMsg {

    }
    public class StartLocatorMsg {
    }
    public class StopChronoMsg {
    }
    public class PauseChronoMsg {
    }
    public class ResumeChronoMsg {
    }
    public class StartLocationUpdates {

    }

    public class StopLocationUpdates {

    }

    public class StartBLEScanMsg {

    }

    public class StopBLEScanMsg {

    }

    public class PersitSessionMsg {

    }
    /// <summary>
    /// sender is the TouchImageView whose tap raised the message, so one subscriber can tell
    /// several buttons apart.
    /// </summary>
    public class ButtonPressed {
        public TouchImageView sender { get; set; }
    }
    /// <summary>
    /// sender is the ToggleImageView after its IsPressed has already been flipped, so reading
    /// sender.IsPressed gives the new state.
    /// </summary>
    public class ToggleStateChanged {
        public ToggleImageView sender { get; set; }
    }


    public class NeedToRefresh {

    }
    public class ManglerInitialized {

    }
    public class ManglerTurnedOff {
        
    }
    public class ChronoPaused {

    }
    public class ChronoResumed {

    }
    public class ChronoStopped {

    }
    public class GpsTurnedOn {

    }

    public class GpsTurnedOff {

    }

    public class GpsUnavailable {

    }

    /// <summary>
    /// Bundles several readings into one message and holds elapsed time twice, as a TimeSpan and as
    /// a string.
    /// </summary>
    public class TickMsg {
        public TimeSpan Tempo { get; set; }
        public string Elapsed { get; set; }
        public double distanzaPercorsa { get; set; }
        public double velocitaMedia { get; set; }
        public double calorie { get; set; }
        public int battito { get; set; }
        public double passoMedio { get; set; }
    }

    public class HrmDeviceFound {
        public string device { get; set; }
    }

    public class HeartBeatMsg {
        public int battito { get; set; }
    }

    public class LocationChangedMessage {
        public double distanzaPercorsa { get; set; }
        public double velocitaMedia { get; set; }
        public double calorie { get; set; }
    }

    public class CancelledMessage { }
}
