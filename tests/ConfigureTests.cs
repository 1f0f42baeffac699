using System.IO;
using MidaNor;
using Xunit;

namespace Tests
{
    public class ConfigureTests
    {
        [Fact]
        public void Configure_reads_the_General_section_as_Windows_does()
        {
            string ini = Path.GetTempFileName();
            try
            {
                // Only the [General] section counts, matched despite case and the spaces around
                // the brackets and keys. Values are trimmed and their quotes are stripped. BATCH
                // in [Other] and SCANNERRESOLUTION in [Next] are therefore not read.
                File.WriteAllText(ini, "[Other]\r\nREGNAME=Wrong\r\nBATCH=1\r\n\r\n [ general ] \r\n  regname =  \"Test Company\"  \r\nFILENAME=ספר.pdf\r\nSCANNERNAME=\r\n[Next]\r\nSCANNERRESOLUTION=600\r\n");
                Configure configure = new Configure(ini);

                Assert.Equal("Test Company", configure._Regname);
                Assert.Equal("ספר.pdf", configure._Filename);
                Assert.Equal("", configure._ScannerName);
                // A key that is not set reads as 0 for Batch but as -1 for the scanner numbers.
                Assert.Equal(0, configure._Batch);
                Assert.Equal(-1, configure._ScannerResolution);
                // A missing file gives the same defaults as an unset key.
                Assert.Equal(-1, new Configure(ini + ".missing")._ScannerThreshold);
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
