using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.CodeDom.Compiler;

namespace seqqy {
    public class Casella : ContentView
    {
        private int _val;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Image img;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private RCLabel valore;

        public Casella ()
        {
            InitializeComponent ();
            BackgroundColor = Color.Transparent;
        }

        public int DimensionePadre { get; set; }
        public double FontSize{ get; set; }

        public int Riga { get; set; }

        public int Colonna { get; set; }

        public int GetValore ()
        {
            return _val;
        }

        public void SetValore (int val)
        {
            valore.FontFamily = "TIMES_SQ";
            valore.FontSize = FontSize;
            _val = val;
            if (val > 0) {
                valore.Text = string.Format ("{0}", val);
            } else if (val == 0) {
                valore.Text = string.Empty;
            } else if (val == -1) {
                valore.Text = string.Empty;
                img.Source = null;
            }
        }

        public bool toWest(Casella other) {
            return other.Riga == Riga
                    && other.Colonna == Colonna - 3;
        }

        public Casella toWest() {
            Casella other = null;
            if (Colonna - 3 >= 0) {
                other = new Casella() {
                    Riga = Riga,
                    Colonna = Colonna - 3
                };
            }
            return other;
        }

        public bool toEast(Casella other) {
            return other.Riga == Riga
                    && other.Colonna == Colonna + 3;
        }

        public Casella toEast() {
            Casella other = null;
            if (Colonna + 3 < DimensionePadre) {
                other = new Casella() {
                    Riga = Riga,
                    Colonna = Colonna + 3
                };
            }
            return other;
        }

        public bool toNorth(Casella other) {
            return other.Riga == Riga - 3
                    && other.Colonna == Colonna;
        }

        public Casella toNorth() {
            Casella other = null;
            if (Riga - 3 >= 0) {
                other = new Casella() {
                    Riga = Riga - 3,
                    Colonna = Colonna
                };
            }
            return other;
        }

        public bool toSouth(Casella other) {
            return other.Riga == Riga + 3
                    && other.Colonna == Colonna;
        }

        public Casella toSouth() {
            Casella other = null;
            if (Riga + 3 < DimensionePadre) {
                other = new Casella() {
                    Riga = Riga + 3,
                    Colonna = Colonna
                };
            }
            return other;
        }

        public bool toNW(Casella other) {
            return other.Riga == Riga - 2
                    && other.Colonna == Colonna - 2;
        }

        public Casella toNW() {
            Casella other = null;
            if (Riga - 2 >= 0 && Colonna - 2 >= 0) {
                other = new Casella() {
                    Riga = Riga - 2,
                    Colonna = Colonna - 2
                };
            }
            return other;
        }

        public bool toNE(Casella other) {
            return other.Riga == Riga - 2
                    && other.Colonna == Colonna + 2;
        }

        public Casella toNE() {
            Casella other = null;
            if (Riga - 2 >= 0 && Colonna + 2 < DimensionePadre) {
                other = new Casella() {
                    Riga = Riga - 2,
                    Colonna = Colonna + 2
                };
            }
            return other;
        }

        public bool toSW(Casella other) {
            return other.Riga == Riga + 2
                    && other.Colonna == Colonna - 2;
        }

        public Casella toSW() {
            Casella other = null;
            if (Riga + 2 < DimensionePadre && Colonna - 2 >= 0) {
                other = new Casella() {
                    Riga = Riga + 2,
                    Colonna = Colonna - 2
                };
            }
            return other;
        }

        public bool toSE(Casella other) {
            return other.Riga == Riga + 2
                    && other.Colonna == Colonna + 2;
        }

        public Casella toSE() {
            Casella other = null;
            if (Riga + 2 < DimensionePadre && Colonna + 2 < DimensionePadre) {
                other = new Casella() {
                    Riga = Riga + 2,
                    Colonna = Colonna + 2
                };
            }
            return other;
        }

        private void InitializeComponent ()
        {
            this.LoadFromXaml (typeof(Casella));
            img = this.FindByName<Image> ("img");
            valore = this.FindByName<RCLabel> ("valore");
        }
    }
		

    public class RCLabel : Label {
        public RCLabel() {
        }
    }

	public class RCBoldLabel : Label
	{
		public RCBoldLabel()
		{
		}
	}

}
