// Ersatz für den EasyModbus-Client (EasyModbus.ModbusClient), der nicht über NuGet zu haben ist:
// nur die Teile, die das Dashboard nutzt, mit echtem Modbus TCP (Funktion 3, Holding-Register).
using System.Net.Sockets;
using FenleTix;

namespace EasyModbus
{
    public class ModbusClient
    {
        public delegate void ReceiveDataChangedHandler(object sender);
        public delegate void SendDataChangedHandler(object sender);
        public delegate void ConnectedChangedHandler(object sender);

        public event ReceiveDataChangedHandler ReceiveDataChanged;
        public event SendDataChangedHandler SendDataChanged;
        public event ConnectedChangedHandler ConnectedChanged;

        // Wartezeit in ms für Verbindungsaufbau und Antwort
        private const int Wartezeit = 5000;
        private TcpClient tcpClient;
        private NetworkStream stream;
        private ushort transactionIdentifier;

        public string IPAddress { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 502;
        /// <summary>
        /// This stub only stores SerialPort and always connects over TCP, whereas EasyModbus uses
        /// the serial port when one is set.
        /// </summary>
        public string SerialPort { get; set; }
        public byte UnitIdentifier { get; set; } = 1;
        public bool Connected => tcpClient != null && tcpClient.Connected;

        public void Connect()
        {
            tcpClient = new TcpClient();
            IAsyncResult versuch = tcpClient.BeginConnect(IPAddress, Port, null, null);
            if (!versuch.AsyncWaitHandle.WaitOne(Wartezeit))
            {
                tcpClient.Close();
                tcpClient = null;
                throw new TimeoutException("Keine Verbindung zu " + IPAddress + ":" + Port);
            }
            tcpClient.EndConnect(versuch);
            stream = tcpClient.GetStream();
            stream.ReadTimeout = Wartezeit;
            ConnectedChanged?.Invoke(this);
        }

        public void Disconnect()
        {
            stream?.Close();
            tcpClient?.Close();
            stream = null;
            tcpClient = null;
            ConnectedChanged?.Invoke(this);
        }

        /// <summary>
        /// Liest quantity Holding-Register ab startingAddress: Zahl ist das Register als 16-Bit-Zahl
        /// mit Vorzeichen, Text seine zwei Bytes als Zeichen (High-Byte zuerst, ohne NUL).
        /// </summary>
        public FENROLORModbusWert[] ReadHoldingRegisters(int startingAddress, int quantity)
        {
            if (!Connected)
            {
                throw new InvalidOperationException("Keine Verbindung zum Modbus-Server");
            }
            if (startingAddress < 0 || startingAddress > 65535 || quantity < 1 || quantity > 125)
            {
                throw new ArgumentException("Startadresse 0 bis 65535 und 1 bis 125 Register");
            }
            transactionIdentifier++;
            byte[] anfrage =
            {
                (byte)(transactionIdentifier >> 8), (byte)transactionIdentifier, 0, 0, 0, 6, UnitIdentifier, 3,
                (byte)(startingAddress >> 8), (byte)startingAddress, (byte)(quantity >> 8), (byte)quantity
            };
            stream.Write(anfrage, 0, anfrage.Length);
            SendDataChanged?.Invoke(this);

            byte[] kopf = Lesen(7);
            int laenge = (kopf[4] << 8) | kopf[5];
            if (((kopf[0] << 8) | kopf[1]) != transactionIdentifier || kopf[2] != 0 || kopf[3] != 0 || laenge < 3 || kopf[6] != UnitIdentifier)
            {
                throw new IOException("Ungültige Modbus-Antwort");
            }
            byte[] pdu = Lesen(laenge - 1);
            ReceiveDataChanged?.Invoke(this);
            if (pdu[0] == 0x83)
            {
                throw new IOException("Modbus-Ausnahme " + pdu[1]);
            }
            if (pdu[0] != 3 || pdu[1] != 2 * quantity || pdu.Length != 2 + 2 * quantity)
            {
                throw new IOException("Ungültige Modbus-Antwort");
            }

            // Unlike EasyModbus, whose ReadHoldingRegisters returns an int array of register
            // values, this stub returns FENROLORModbusWert objects.
            FENROLORModbusWert[] werte = new FENROLORModbusWert[quantity];
            for (int i = 0; i < quantity; i++)
            {
                byte hoch = pdu[2 + 2 * i];
                byte tief = pdu[3 + 2 * i];
                werte[i] = new FENROLORModbusWert
                {
                    Zahl = (short)((hoch << 8) | tief),
                    Text = new string(new[] { (char)hoch, (char)tief }.Where(c => c != '\0').ToArray())
                };
            }
            return werte;
        }

        private byte[] Lesen(int anzahl)
        {
            byte[] puffer = new byte[anzahl];
            int gelesen = 0;
            while (gelesen < anzahl)
            {
                int neu = stream.Read(puffer, gelesen, anzahl - gelesen);
                if (neu == 0)
                {
                    throw new IOException("Verbindung vom Modbus-Server geschlossen");
                }
                gelesen += neu;
            }
            return puffer;
        }
    }
}
