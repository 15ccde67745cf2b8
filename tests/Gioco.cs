using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Billing;
using Emulatore;
using Xunit;

// The game keeps static state (App.mGs, MessagingCenter, Application.Current): one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace seqqy.Tests
{
    /// <summary>
    /// The game started as Android starts it, on the device stand-in, from a preferences file of its own.
    /// </summary>
    sealed class Gioco : IDisposable
    {
        private readonly StringWriter console = new StringWriter();
        private readonly string preferenze = Path.GetTempFileName();
        private readonly Dispositivo dispositivo;

        /// <summary>
        /// p_preferenze: the preferences file's lines, "type key value" tab-separated; waits for the
        /// board of p_lato cells a side.
        /// </summary>
        public Gioco(string p_preferenze = "", int p_lato = 5)
        {
            File.WriteAllText(preferenze, p_preferenze);
            Environment.SetEnvironmentVariable("SHARED_PREFS_FILE", preferenze);
            dispositivo = new Dispositivo(console);
            dispositivo.Avvia();
            AspettaScacchiera(p_lato);
        }

        public string Schermo() => dispositivo.Schermo();

        /// <summary>
        /// What the device has printed so far.
        /// </summary>
        public string Console => dispositivo.Sul(() => console.ToString());

        public string Preferenze => File.ReadAllText(preferenze);

        public void Comando(string p_comando) => dispositivo.Comando(p_comando);

        /// <summary>
        /// Taps the first element that can be tapped whose line holds p_segno.
        /// </summary>
        public void Tocca(string p_segno)
        {
            Match trovato = Regex.Match(Schermo(), @"\[(\d+)\][^\n]*" + Regex.Escape(p_segno));
            Assert.True(trovato.Success, "nothing to tap with " + p_segno);
            Comando("tap " + trovato.Groups[1].Value);
        }

        /// <summary>
        /// Taps the cells with these numbers, row by row from 0.
        /// </summary>
        public void ToccaCelle(params int[] p_celle)
        {
            foreach (int cella in p_celle)
                Comando("tap " + Celle(Schermo())[cella].indice);
        }

        /// <summary>
        /// The board's cells row by row: the index to tap them by (-1 under a popup) and the number shown
        /// (0 when empty).
        /// </summary>
        public static List<(int indice, int valore)> Celle(string p_schermo)
        {
            var celle = new List<(int indice, int valore)>();
            foreach (string riga in p_schermo.Split('\n'))
            {
                Match cella = Regex.Match(riga, @"^\s*(?:\[(\d+)\] )?Casella");
                Match valore = Regex.Match(riga, "#valore \"(\\d+)\"");
                if (cella.Success)
                    celle.Add((cella.Groups[1].Success ? int.Parse(cella.Groups[1].Value) : -1, 0));
                else if (valore.Success)
                    celle[celle.Count - 1] = (celle[celle.Count - 1].indice, int.Parse(valore.Groups[1].Value));
            }
            return celle;
        }

        public int[] Valori() => Celle(Schermo()).Select(c => c.valore).ToArray();

        /// <summary>
        /// Polls the screen until p_condizione holds, for up to 90 s.
        /// </summary>
        public string Aspetta(Func<string, bool> p_condizione)
        {
            string schermo = Schermo();
            for (int i = 0; i < 900 && !p_condizione(schermo); i++)
            {
                Thread.Sleep(100);
                schermo = Schermo();
            }
            Assert.True(p_condizione(schermo), schermo);
            return schermo;
        }

        public string AspettaScacchiera(int p_lato) => Aspetta(s => Celle(s).Count == p_lato * p_lato && !s.Contains("#frmWaiting"));

        public void Dispose()
        {
            dispositivo.Chiudi();
            BillingService.AnswerPaid(null);
            Assert.DoesNotContain("FATAL", console.ToString());
        }
    }
}
