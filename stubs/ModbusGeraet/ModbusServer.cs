// Schlichter Stellvertreter für den Wechselrichter (ein Gerät): ein kleiner Modbus-TCP-Server auf
// 127.0.0.1, der Holding-Register (Funktion 3) mit vorgegebenen Werten liefert.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ModbusGeraet
{
    public class ModbusServer : IDisposable
    {
        private readonly TcpListener listener;

        // Registerwerte nach Adresse; ein nicht genanntes Register ergibt die Ausnahme 2
        private readonly Dictionary<int, int> register;

        /// <summary>
        /// Port 0 wählt einen freien Port.
        /// </summary>
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public ModbusServer(int port, Dictionary<int, int> register)
        {
            this.register = register;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Annehmen) { IsBackground = true }.Start();
        }

        private void Annehmen()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Bedienen(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Listener wurde gestoppt
            }
        }

        private void Bedienen(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte[] kopf = Lesen(stream, 7);
                        byte[] pdu = Lesen(stream, ((kopf[4] << 8) | kopf[5]) - 1);
                        byte[] antwort = Antwort(pdu);
                        byte[] nachricht = new byte[7 + antwort.Length];
                        Array.Copy(kopf, nachricht, 4);
                        nachricht[4] = (byte)((antwort.Length + 1) >> 8);
                        nachricht[5] = (byte)(antwort.Length + 1);
                        nachricht[6] = kopf[6];
                        antwort.CopyTo(nachricht, 7);
                        stream.Write(nachricht, 0, nachricht.Length);
                    }
                }
                catch (IOException)
                {
                    // Gegenstelle hat die Verbindung geschlossen
                }
            }
        }

        /// <summary>
        /// Funktion 3 liefert die Register, ein nicht genanntes Register die Ausnahme 2 (unzulässige
        /// Datenadresse); jede andere Funktion die Ausnahme 1 (unzulässige Funktion).
        /// </summary>
        private byte[] Antwort(byte[] pdu)
        {
            if (pdu.Length != 5 || pdu[0] != 3)
            {
                return new byte[] { (byte)(pdu[0] | 0x80), 1 };
            }
            // The quantity is not limited here. A server following the Modbus specification
            // answers more than 125 registers with exception 3.
            int start = (pdu[1] << 8) | pdu[2];
            int anzahl = (pdu[3] << 8) | pdu[4];
            byte[] antwort = new byte[2 + 2 * anzahl];
            antwort[0] = 3;
            antwort[1] = (byte)(2 * anzahl);
            for (int i = 0; i < anzahl; i++)
            {
                if (!register.TryGetValue(start + i, out int wert))
                {
                    return new byte[] { 0x83, 2 };
                }
                antwort[2 + 2 * i] = (byte)(wert >> 8);
                antwort[3 + 2 * i] = (byte)wert;
            }
            return antwort;
        }

        private static byte[] Lesen(NetworkStream stream, int anzahl)
        {
            byte[] puffer = new byte[Math.Max(anzahl, 0)];
            int gelesen = 0;
            while (gelesen < puffer.Length)
            {
                int neu = stream.Read(puffer, gelesen, puffer.Length - gelesen);
                if (neu == 0)
                {
                    throw new IOException("Verbindung geschlossen");
                }
                gelesen += neu;
            }
            return puffer;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
