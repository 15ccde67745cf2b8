// Stand-in for the Android device: launches the app's MainLauncher activity as Android does, runs it on one
// main thread, shows the screen as text and takes typed touches and keys. Usable in-process by the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.OS;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Emulatore
{
    public class Dispositivo
    {
        private readonly TextWriter uscita;
        private Looper looper;
        private Activity attivita;
        private bool inBackground;

        /// <summary>
        /// p_uscita is the device's console: the screen, the hardware's lines and the app's crashes.
        /// </summary>
        public Dispositivo(TextWriter p_uscita)
        {
            uscita = TextWriter.Synchronized(p_uscita);
            Console.SetOut(uscita);
        }

        /// <summary>
        /// Launches the activity marked MainLauncher: OnCreate, OnStart, OnResume, on the main thread.
        /// </summary>
        public void Avvia()
        {
            Type tipo = TrovaMainLauncher();
            looper = Looper.PrepareMainLooper();
            Sul(() =>
            {
                attivita = (Activity)Activator.CreateInstance(tipo);
                attivita.PerformCreate(new Bundle());
                attivita.PerformStart();
                attivita.PerformResume();
            });
        }

        /// <summary>
        /// Runs one typed command; false when it closes the app.
        /// </summary>
        public bool Comando(string p_riga)
        {
            string[] parti = p_riga.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int numero = 0;
            bool conNumero = parti.Length == 2 && int.TryParse(parti[1], out numero) && numero >= 0;
            switch (parti.Length == 1 ? parti[0] : parti.Length == 2 && conNumero ? parti[0] + " N" : "")
            {
                case "screen":
                    uscita.Write(Schermo());
                    break;
                case "tap N":
                    Sul(() => Tocca(numero));
                    break;
                case "back":
                    Sul(Indietro);
                    break;
                case "home":
                    Sul(() => InBackground(true));
                    break;
                case "resume":
                    Sul(() => InBackground(false));
                    break;
                case "wait N":
                    Thread.Sleep(numero);
                    break;
                case "quit":
                    return false;
                default:
                    uscita.WriteLine("unknown command: " + p_riga);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Closes the app as Android does, with its windows.
        /// </summary>
        public void Chiudi()
        {
            Sul(() =>
            {
                PopupNavigation.Instance.PopAllAsync(false);
                InBackground(true);
                attivita.PerformDestroy();
            });
            looper.Quit();
        }

        /// <summary>
        /// Runs p_azione on the main thread and waits for it.
        /// </summary>
        public T Sul<T>(Func<T> p_azione)
        {
            T risultato = default;
            looper.Send(_ => risultato = p_azione(), null);
            return risultato;
        }

        public void Sul(Action p_azione) => looper.Send(_ => p_azione(), null);

        /// <summary>
        /// The screen as text: the top modal page, else the main page, then each open popup under a
        /// header. One line an element, indented by depth; [N] marks what can be tapped, on the top
        /// layer only.
        /// </summary>
        public string Schermo() => Sul(() => Disegna(new List<View>()));

        private string Disegna(List<View> p_toccabili)
        {
            var schermo = new StringBuilder();
            Page pagina = Xamarin.Forms.Application.Current.MainPage;
            pagina = pagina.Navigation.ModalStack.LastOrDefault() ?? pagina;
            var popups = PopupNavigation.Instance.PopupStack;
            Elemento(schermo, pagina, 0, popups.Count == 0 ? p_toccabili : null);
            foreach (Page popup in popups)
            {
                schermo.AppendLine("--- popup " + popup.GetType().Name + " ---");
                Elemento(schermo, popup, 0, popup == popups.Last() ? p_toccabili : null);
            }
            return schermo.ToString();
        }

        private static void Elemento(StringBuilder p_schermo, Element p_elemento, int p_profondita, List<View> p_toccabili)
        {
            var visuale = p_elemento as VisualElement;
            if (visuale != null && !visuale.IsVisible)
                return;
            p_schermo.Append(' ', p_profondita * 2);
            if (p_toccabili != null && p_elemento is View vista && (vista is Button || vista.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
            {
                p_schermo.Append("[" + p_toccabili.Count + "] ");
                p_toccabili.Add(vista);
            }
            p_schermo.Append(p_elemento.GetType().Name);
            if (!string.IsNullOrEmpty(p_elemento.StyleId))
                p_schermo.Append(" #" + p_elemento.StyleId);
            string testo = (p_elemento as Label)?.Text ?? (p_elemento as Button)?.Text;
            if (!string.IsNullOrEmpty(testo))
                p_schermo.Append(" \"" + testo + "\"");
            if ((p_elemento as Image)?.Source is FileImageSource immagine && !string.IsNullOrEmpty(immagine.File))
                p_schermo.Append(" image=" + immagine.File);
            if (visuale != null && visuale.Opacity < 1)
                p_schermo.Append(" opacity=" + visuale.Opacity.ToString("0.##", CultureInfo.InvariantCulture));
            p_schermo.AppendLine();
            foreach (Element figlio in ((IElementController)p_elemento).LogicalChildren)
                Elemento(p_schermo, figlio, p_profondita + 1, p_toccabili);
        }

        private void Tocca(int p_numero)
        {
            var toccabili = new List<View>();
            Disegna(toccabili);
            if (p_numero >= toccabili.Count)
            {
                uscita.WriteLine($"no element {p_numero} to tap on the screen");
                return;
            }
            View vista = toccabili[p_numero];
            if (vista is Button bottone)
                bottone.SendClicked();
            foreach (TapGestureRecognizer tap in vista.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(vista);
        }

        private void Indietro()
        {
            INavigation navigazione = Xamarin.Forms.Application.Current.MainPage.Navigation;
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            else if (navigazione.ModalStack.Count > 0)
                navigazione.PopModalAsync();
        }

        private void InBackground(bool p_background)
        {
            if (inBackground == p_background)
                return;
            inBackground = p_background;
            if (p_background)
            {
                attivita.PerformPause();
                attivita.PerformStop();
            }
            else
            {
                attivita.PerformStart();
                attivita.PerformResume();
            }
        }

        /// <summary>
        /// The installed app's activity marked MainLauncher, as Android finds it in the app's manifest.
        /// </summary>
        private static Type TrovaMainLauncher()
        {
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    Type tipo = Assembly.Load(AssemblyName.GetAssemblyName(file)).GetTypes()
                        .FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                    if (tipo != null)
                        return tipo;
                }
                catch (Exception)
                {
                }
            }
            throw new InvalidOperationException("no activity marked MainLauncher is installed");
        }
    }
}
