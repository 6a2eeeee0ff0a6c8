/*
 * Drives an RFFE bus instrument through a VISA message session. initRffeDio opens the session and
 * sets it up, then writeRffe and readRffe each send one text command and consume the instrument's
 * reply. readRffeCommandData loads a command file into five parallel arrays, and sendRffeCommands
 * walks those arrays, writing each command and storing readbacks in rffeReadData. Call initRffeDio
 * before any bus access, and load a file before sendRffeCommands. When enableRffe is false, every
 * method except the file loader returns at once, and readRffe returns -1.
 */
using Ivi.Visa.Interop;
using System;
using System.Linq;
using System.IO;

namespace PowerAmpDemoNS
{
    public class Dio {
        #region Declares
        private ResourceManager oRm;
        private FormattedIO488 scoutIo;
        
        public bool enableRffe = false;
        public string rffeResource = "COM5";        
        
        /// <summary>
        /// Parallel arrays of equal length, sized by readRffeCommandData, where index ii in each
        /// array describes the same command.
        /// </summary>
        public int[] rffeAddress;
        public int[] rffeRegister;
        public int[] rffeData;
        public bool[] rffeReadback;
        public int[] rffeReadData;
        #endregion

        #region Methods
        public void initRffeDio() {
            if (!enableRffe) return;
            if (oRm == null) oRm = new Ivi.Visa.Interop.ResourceManager();
            scoutIo = new Ivi.Visa.Interop.FormattedIO488();
            try {
                // Opens with a 2000 ms timeout and no lock, and the session is cast so
                // FormattedIO488 can send and receive strings over it.
                scoutIo.IO = (Ivi.Visa.Interop.IMessage)oRm.Open(rffeResource, AccessMode.NO_LOCK, 2000, "");

                //Make sure VIO interface is on
                string message = string.Format("VIO {0}\n", 2);
                scoutIo.WriteString(message, true);
                // Each command's reply is read even though it is unused, so the next ReadString
                // returns the reply to the next command rather than this one.
                string response = scoutIo.ReadString();        

                //Set the clock to implicit
                message = string.Format("CLK {0}\n", 0);
                scoutIo.WriteString(message, true);
                response = scoutIo.ReadString();
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public void writeRffe(int addr, int register, int data) {
            if (!enableRffe) return;            
            string message = string.Format("RW {0} {1} {2}\n", addr, register, data);

            try {
                scoutIo.WriteString(message, true);
                string response = scoutIo.ReadString();                
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public int readRffe(int addr, int register) {
            if (!enableRffe) return -1;
            string message = string.Format("RR {0} {1}\n", addr, register);
            // Stays -1 unless a line containing "byte[0]" arrives within the loop below.
            int readData = -1;

            string response = "";
            try {
                scoutIo.WriteString(message, true);
                response = scoutIo.ReadString();
                scoutIo.WriteString("read", true);

                //this loop sets a time out for 20 cycles, breaks when the dta is found
                int iloop = 0 ;
                // Reads at most 20 more lines and stops early at the line containing "byte[15]".
                // If the RR reply itself already contains it, no further lines are read.
                while (!(response.Contains("byte[15]")) && (iloop < 20)) {
                    response = scoutIo.ReadString();
                    iloop ++;
                    if (response.Contains("byte[0]")) {
                        char[] sep = { ';', ',', ':', 'x' };
                        string[] words = response.Split(sep);
                        // For a line such as "byte[0]:0x5A", splitting on ':' and 'x' gives
                        // "byte[0]", "0" and "5A", so words[2] parses as hex to 90.
                        readData = Convert.ToInt32(words[2], 16);
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            
            return readData;
        }

        public void sendRffeCommands() {
            if (!enableRffe) return;
            //clear the readData array
            Array.Clear(rffeReadData, 0, rffeReadData.Length );

            for (int ii = 0; ii < rffeAddress.Length; ii++) {
                writeRffe(rffeAddress[ii], rffeRegister[ii], rffeData[ii]);
                // The readback uses the same address and register that were just written.
                if (rffeReadback[ii]) rffeReadData[ii] = readRffe(rffeAddress[ii], rffeRegister[ii]);
            }
        }

        /// <summary>
        /// filePath and fileName are joined as given, so filePath must end with a directory
        /// separator.
        /// </summary>
        public void readRffeCommandData(string filePath, string fileName) {
            int numCommands = 0;
            // The arrays are dropped first, so a load that fails before the count is found leaves
            // them null rather than holding the previous file's commands.
            if (rffeAddress != null) rffeAddress = null;
            if (rffeRegister != null) rffeRegister = null;
            if (rffeData != null) rffeData = null;
            if (rffeReadback != null) rffeReadback = null;
            if (rffeReadData != null) rffeReadData = null;

            FileStream fs = new FileStream(filePath + fileName, FileMode.Open);

            TextReader tr = new StreamReader(fs);

            string str;
            string[] words;

            try {
                // Lines are upper-cased, so "commands" also matches. A COMMANDS line with count 0
                // keeps the search going, and reaching end of file throws.
                while (numCommands == 0) {
                    str = tr.ReadLine();
                    if (str == null) throw new Exception("No COMMANDS count above zero in RFFE command file:\n" + fileName);
                    str = str.ToUpper();

                    words = str.Split(',');
                    if (words[0].Contains("COMMANDS"))
                        numCommands = Convert.ToInt32(words[1]);
                }

                rffeAddress = new int[numCommands];
                rffeRegister = new int[numCommands];
                rffeData = new int[numCommands];
                rffeReadback = new bool[numCommands];
                rffeReadData = new int[numCommands];
                Array.Clear(rffeReadData, 0, rffeReadData.Length);

                bool bDone = false;

                // Lines between the count and the "COMMAND DATA" marker are ignored.
                while (!bDone) {
                    str = tr.ReadLine();
                    str = str.ToUpper();

                    if (str.Contains("COMMAND DATA")) {
                        int ii = 0;                    
                        // A header or // line is skipped without advancing ii, so exactly numCommands data
                        // rows are stored however many such lines sit between them.
                        while (ii < numCommands) {
                            str = tr.ReadLine();
                            str = str.ToUpper();

                            if (str.Contains("ADDRESS") || str.Contains("//")) {
                                continue;
                            } else {
                                words = str.Split(',');
                                rffeAddress[ii] = Convert.ToInt32(words[0]);
                                rffeRegister[ii] = Convert.ToInt32(words[1]);
                                rffeData[ii] = Convert.ToInt32(words[2]);                            
                                // Convert.ToBoolean accepts "TRUE" or "FALSE" regardless of case,
                                // so the upper-casing does not affect it.
                                rffeReadback[ii] = Convert.ToBoolean(words[3]);
                            }
                            ii++;
                        }
                        bDone = true;
                    }
                }
            }
            finally {
                // Closes both the reader and the stream even when parsing throws.
                tr.Close();
                fs.Close();
            }
        }
        #endregion
    }
}
