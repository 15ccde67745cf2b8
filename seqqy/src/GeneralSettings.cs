/*
 * Exposes saved game settings as bindable properties backed by PreferenceStore. Each getter reads
 * its value from the store on every call and refreshes the matching private field. Each setter
 * writes the value to the store first and then raises PropertyChanged. The same constant string
 * serves as both the store key and the name in the change event.
 */
using System.ComponentModel;
using seqqy.Common;

namespace seqqy {
    public class GeneralSettings : INotifyPropertyChanged {
        /// <summary>
        /// These constants are the keys used with PreferenceStore, and also the names reported in
        /// PropertyChanged.
        /// </summary>
        public const string kpropAcquistato = "Acquistato";
		public const string kpropOrderId = "OrderId";
        public const string kpropCurrentLevel = "CurrentLevel";
        public const string kpropMinLevel = "MinLevel";
        public const string kpropMaxLevel = "MaxLevel";
		public const string kpropMusicOn = "MusicOn";
		public const string kpropDemoMode = "DemoModeOn";
		public const string kPropPartitaInCorso = "PartitaInCorso";

		/// <summary>
		/// These fields are overwritten by every getter, so they only hold the last value read or
		/// written and never serve a read on their own.
		/// </summary>
		private bool _partita_in_corso;
		private bool _demo_mode_on;
		private bool _music_on;
        private bool _acquistato;
		private string _order_id;
		private int _current_level;
        private int _max_level;


        /// <summary>
        /// The null check means nothing is raised when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		public bool partita_in_corso {
			get {
				// The store is read on each access, so a value written to the same key through
				// PreferenceStore elsewhere shows up on the next get.
				_partita_in_corso = PreferenceStore.GetBool(kPropPartitaInCorso);
    			return _partita_in_corso;
			}
			set {
				_partita_in_corso = value;
                PreferenceStore.SetBool(kPropPartitaInCorso, _partita_in_corso);
				// The event reports the key "PartitaInCorso", not the property name, so listeners
				// must match on the key constants.
				OnPropertyChanged(kPropPartitaInCorso);
			}
		}
		public bool demo_mode_on {
			get {
				_demo_mode_on = PreferenceStore.GetBool(kpropDemoMode);
    			return _demo_mode_on;
			}
			set {
				_demo_mode_on = value;
                PreferenceStore.SetBool(kpropDemoMode, _demo_mode_on);
				OnPropertyChanged(kpropDemoMode);
			}
		}
		public bool music_on {
			get {
				_music_on = PreferenceStore.GetBool(kpropMusicOn);
				return _music_on;
			}
			set {
				_music_on = value;
				PreferenceStore.SetBool(kpropMusicOn, _music_on);
				OnPropertyChanged(kpropMusicOn);
			}
		}
		
		public bool acquistato {
			get {
                _acquistato = PreferenceStore.GetBool(kpropAcquistato);
                return _acquistato;
			}
			set {
                _acquistato = value;
                PreferenceStore.SetBool(kpropAcquistato, _acquistato);
                OnPropertyChanged(kpropAcquistato);
            }
		}
		
		public string order_id {
			get {
				_order_id = PreferenceStore.GetString(kpropOrderId);
				return _order_id;
			}
			set {
				_order_id = value;
				PreferenceStore.SetString(kpropOrderId, _order_id);
				OnPropertyChanged(kpropOrderId);
        	}
		}	
		
		public int current_level {
			get {
                _current_level = PreferenceStore.GetInt(kpropCurrentLevel);
                return _current_level;
			}
			set {
                _current_level = value;
                PreferenceStore.SetInt(kpropCurrentLevel, _current_level);
                OnPropertyChanged(kpropCurrentLevel);
            }
		}

        public int max_level {
			get {
                _max_level = PreferenceStore.GetInt(kpropMaxLevel);
                return _max_level;
			}
			set {
                _max_level = value;
                PreferenceStore.SetInt(kpropMaxLevel, _max_level);
                OnPropertyChanged(kpropMaxLevel);
            }
		}

        /// <summary>
        /// Listeners receive key names such as "DemoModeOn" rather than the C# property names.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
