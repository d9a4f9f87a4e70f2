/*
 * Wraps one EasyModbus client for single-register reads and writes on a controller reached over
 * TCP. Reads mask results to 16 bits and check the count, and writes cut values down to 16 bits.
 * Client-creation failures and short read results become MyExceptionError, while the connection
 * checks turn any exception into false.
 */
using Stuff;
using EasyModbus;

namespace AutoSampler2D
{
    /// <summary>
    /// Описывает низкоуровневое подключение к контроллеру, через MODBUS. Не исключено, что этот класс может отсутствовать, если при объединении с классом AutoSampler2DDevice данные будут слишком фрагментированы
    /// </summary>
    public class ModbusClientWrapper
    {
        private ModbusClient modbusClient;
        
        public ModbusClientWrapper()
        {
            modbusClient = new ModbusClient();
            // Connection attempts give up after 100 ms.
            modbusClient.ConnectionTimeout = 100; //ms
            
            modbusClient.ConnectedChanged += UpdateConnectedChanged;
        }
        
        private void UpdateConnectedChanged (object sender)
        {
        }
        
        public void Connect (string ip_address, int port)
        {
            this.modbusClient.IPAddress = ip_address;
            modbusClient.Port = port;
            // Clearing the serial port makes the client connect over TCP to the given address and
            // port.
            modbusClient.SerialPort = null;
            
            modbusClient.Connect ();
        }
        
        public void Disconnect()
        {
            modbusClient.Disconnect ();
        }

        /// <summary>
        /// Важно, не вызывайте эту функцию из другого потока. Она работает неопределенное время, если не доступно соединение и может стать причиной сборки мусора
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    if (modbusClient == null)
                        return false;
                    
                    // Uses the client's live connection check instead of a stored flag.
                    if (!modbusClient.IsReallyConnected)
                        return false;
                    
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        
        public bool CheckIfAvailable (int timeout)
        {
            try
            {
                if (modbusClient == null)
                    return false;
                
                if (!modbusClient.IsReallyConnected)
                    return false;
                
                // Reached only with a live connection; any error counts as unavailable.
                return modbusClient.Available (timeout);
            }
            catch
            {
                return false;
            }
        }
        
        public short ReadRegister (Registers register)
        {
            return unchecked ((short)(ReadRegisterRaw ((int)register) & 0xFFFF));
        }
        
        public int ReadRegisterRaw (int register)
        {
            try
            {
                if (modbusClient == null)
                    throw new MyExceptionError ("Modbus client is not created");
                
                // Reads exactly one holding register at the given address.
                var results = modbusClient.ReadHoldingRegisters ((int)register, 1);
                
                if (results == null || results.LongLength != 1)
                    throw new MyExceptionError ("Failed to read a single register");
                    
                // Keeps the low 16 bits as a non-negative int from 0 to 65535; ReadRegister then
                // turns it into a signed short.
                return unchecked(results[0] & 0xFFFF);
            }
            catch
            {
                throw;
            }
        }
        
        public int[] ReadHoldingRegisters (int starting_address, int registers_count)
        {
            try
            {
                if (modbusClient == null)
                    throw new MyExceptionError ("Modbus client is not created");

                // Unlike the single read, the result is returned unchecked; the device class
                // checks it for null and length.
                int[] result = modbusClient.ReadHoldingRegisters (starting_address, registers_count);

                return result;
            }
            catch
            {
                throw;
            }
        }
        
        public void WriteRegister (Registers register, int val)
        {
            WriteRegisterRaw ((int)register, val);
        }
        
        public void WriteRegisterRaw (int register, int val)
        {
            try
            {
                if (modbusClient == null)
                    throw new MyExceptionError ("Modbus client is not created");
                    
                // Keeps the low 16 bits and reinterprets them as signed: 70000 becomes 4464, 40000
                // becomes -25536, and -1 stays -1.
                var short_val = unchecked ((short)(val & 0xFFFF));
                modbusClient.WriteSingleRegister ((int)register, short_val);
            }
            catch
            {
                throw;
            }
        }
    }
}
