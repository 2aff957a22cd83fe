/*
 * Finds the serial port name of an attached USB device by its vendor and product IDs, using the
 * Windows device registry. The two public lookups differ only in which ID pair they pass to the
 * registry scan. That scan collects every PortName recorded for matching devices, and each lookup
 * then returns the first port that the system currently lists and that appears in the collected
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace ValroRex
{
    class COMPort
    {
        /// <summary>
        /// Each VID constant is used with the PID constant of the same suffix.
        /// </summary>
        private const string VID = "16C0";
        private const string PID = "0487";
        private const string VID2 = "239A";
        private const string PID2 = "0001";


        public static string getCOMPort2()
        {

            List<string> comports = ComPortNames(VID2, PID2);

            if (comports.Count > 0)
            {
                foreach (String s in System.IO.Ports.SerialPort.GetPortNames())
                {
                    // The registry names are checked against the ports that GetPortNames reports
                    // now, so a recorded name that is not in that list is never returned.
                    if (comports.Contains(s))
                    {

                        return s;
                    }
                }
            }
            // "x" means no matching port was found, so callers must test for this value rather
            // than for null.
            return "x";
        }

        public static string getCOMPort()
        {
       

            List<string> comports = ComPortNames(VID, PID);

            if (comports.Count > 0)
            {
                foreach (String s in System.IO.Ports.SerialPort.GetPortNames())
                {
                    if (comports.Contains(s))
                    {
                        
                        return s;
                    }
                }
            }
            return "x";
        }

      

        private static List<string> ComPortNames(String VID,
                            String PID)
        {

            // The dot matches any one character and only the start is anchored, so
            // "VID_16C0&PID_0487" and "VID_16C0&PID_0487&MI_00" both match.
            Regex re = new Regex(String.Format("^VID_{0}.PID_{1}", VID, PID),
                                    RegexOptions.IgnoreCase);
            List<string> comports = new List<string>();
            RegistryKey rk1 = Registry.LocalMachine.
                              OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            // Each subkey of Enum is searched one level down for device keys whose names match the
            // ID pattern.
            foreach (String s2 in rk1.GetSubKeyNames())
            {
                RegistryKey rk2 = rk1.OpenSubKey(s2);
                foreach (String s3 in rk2.GetSubKeyNames())
                {
                    if (re.Match(s3).Success)
                    {
                        RegistryKey rk3 = rk2.OpenSubKey(s3);
                        foreach (String s in rk3.GetSubKeyNames())
                        {
                            // Each instance key under a matching VID/PID key is taken as one
                            // device, and its Device Parameters key, where it has one, is read
                            // for the assigned PortName.
                            RegistryKey rk4 = rk3.OpenSubKey(s).OpenSubKey("Device Parameters");
                            if (rk4 != null)
                                comports.Add((string)rk4.GetValue("PortName"));
                        }
                    }
                }
            }
            return comports;
        }

    }
}
