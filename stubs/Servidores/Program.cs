// Stand-in for the game's web servers and chat server: command-line entry point.
// Settings (argument, else environment variable, else default):
//   --web N          SERVIDORES_PUERTO_WEB    HTTP port on 127.0.0.1 (default 8080; 0 = any free)
//   --irc N          SERVIDORES_PUERTO_IRC    IRC over TLS port on 127.0.0.1 (default 6697; 0 = no IRC)
//   --certificado F  SERVIDORES_CERTIFICADO   .pfx (no password) or .pem (key in the same file or in
//                                             F with extension .key); default certificado.pem beside
//                                             this project (made by certificado.sh)
//   --tokens A,B     TWITCH_TOKENS            accepted PASS tokens (default oauth:prueba)
//   --ping N         SERVIDORES_PING          seconds between the chat server's PINGs (default 300)
// Runs until Ctrl+C or SIGTERM.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Servidores
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int puertoWeb = int.Parse(Ajuste(args, "--web", "SERVIDORES_PUERTO_WEB", "8080"));
            int puertoIrc = int.Parse(Ajuste(args, "--irc", "SERVIDORES_PUERTO_IRC", "6697"));
            string certificado = Ajuste(args, "--certificado", "SERVIDORES_CERTIFICADO",
                Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "certificado.pem")));
            string[] tokens = Ajuste(args, "--tokens", "TWITCH_TOKENS", "oauth:prueba").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            int segundosPing = int.Parse(Ajuste(args, "--ping", "SERVIDORES_PING", "300"));

            Servidor servidor = Servidor.Iniciar(puertoWeb, puertoIrc, certificado, tokens, segundosPing);
            Console.WriteLine("Web: http://127.0.0.1:" + servidor.PuertoWeb + "/" + (puertoIrc != 0 ? "  IRC: 127.0.0.1:" + puertoIrc : ""));

            ManualResetEventSlim fin = new ManualResetEventSlim();
            Console.CancelKeyPress += (emisor, evento) => { evento.Cancel = true; fin.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, contexto => { contexto.Cancel = true; fin.Set(); }))
            {
                fin.Wait();
            }
            servidor.Detener();
            return 0;
        }

        private static string Ajuste(string[] args, string nombre, string variable, string porDefecto)
        {
            int indice = Array.IndexOf(args, nombre);
            if (indice >= 0 && indice + 1 < args.Length)
            {
                return args[indice + 1];
            }
            string valor = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(valor) ? porDefecto : valor;
        }
    }
}
