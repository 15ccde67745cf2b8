// The device's console: starts the app and takes one command a line until quit or the end of input.
using System;
using Emulatore;

var dispositivo = new Dispositivo(Console.Out);
dispositivo.Avvia();
string riga;
while ((riga = Console.ReadLine()) != null && dispositivo.Comando(riga))
{
}
dispositivo.Chiudi();
