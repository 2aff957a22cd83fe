/*
 * Tests the two COMPort lookups against fake USB device entries written under the local machine
 * registry Enum key. xUnit creates a new class instance for each test, so the constructor clears
 * and recreates that tree before every test. PlugIn then adds a device whose PortName is either a
 * real serial port or one expected to be absent. The tests assert that a match returns that port
 * name and that no match returns "x".
 */
using System.IO.Ports;
using Microsoft.Win32;
using Xunit;

namespace ValroRex
{
    public class COMPortTests
    {
        private const string Enum = "SYSTEM\\CurrentControlSet\\Enum";
        /// <summary>
        /// Index 0 is read, so this throws when the machine has no serial ports.
        /// </summary>
        private readonly string present = SerialPort.GetPortNames()[0];

        public COMPortTests()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Enum, false);
            Registry.LocalMachine.CreateSubKey(Enum);
        }

        private static void PlugIn(string vidPid, string port)
        {
            Registry.LocalMachine.CreateSubKey(Enum + "\\USB\\" + vidPid + "\\1\\Device Parameters")
                .SetValue("PortName", port);
        }

        [Fact]
        public void GetCOMPortFindsPresentBoard()
        {
            Registry.LocalMachine.CreateSubKey(Enum + "\\USB\\VID_16C0&PID_0487\\2");
            PlugIn("VID_16C0&PID_0487", present);
            Assert.Equal(present, COMPort.getCOMPort());
        }

        [Fact]
        public void GetCOMPort2FindsPresentBoard()
        {
            PlugIn("VID_239A&PID_0001", present);
            Assert.Equal(present, COMPort.getCOMPort2());
        }

        [Fact]
        public void UnpluggedBoardGivesX()
        {
            PlugIn("VID_16C0&PID_0487", "COM7");
            Assert.Equal("x", COMPort.getCOMPort());
        }

        [Fact]
        public void OtherVidPidIsNotMatched()
        {
            PlugIn("VID_16C0&PID_0486", present);
            PlugIn("VID_2341&PID_0001", present);
            Assert.Equal("x", COMPort.getCOMPort());
            Assert.Equal("x", COMPort.getCOMPort2());
        }
    }
}
