/*
 * Checks the two storage formats the program relies on: NGDB database files carrying the program's
 * own header, and LZMA-packed streams from ExeUtils.
 */
using System;
using System.IO;
using System.Text;
using Pelsalia.Tools;
using Xunit;

namespace Alvolix.Tests
{
    public class StorageTests
    {
        // The program's databases carry their own header; NGDB opens, writes and reads them and
        // the header stays on disk.
        [Fact]
        public void NgdbWritesAndReadsAFileWithTheProgramsHeader()
        {
            // A fresh temp file name, so no earlier file can be opened by mistake.
            string fn = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ngdb");
            NGDB db = new NGDB(fn);
            db.ExecSQL("CREATE TABLE lastupdate (item TEXT, edition INTEGER)");
            db.ExecSQL("INSERT INTO lastupdate VALUES ('prices', 42)");
            // Closed before the raw bytes are read, so the header is on disk.
            db.Close();
            byte[] head = new byte[15];
            // Reads as many bytes as the expected header text has characters.
            using (FileStream fs = File.OpenRead(fn)) fs.Read(head, 0, 15);
            Assert.Equal("Alvolix SAFS 31", Encoding.ASCII.GetString(head));

            // Reopening the file shows that the table and row persisted.
            db = new NGDB(fn);
            Assert.True(db.ExistsTable("lastupdate"));
            NGTable t = db.GetTable("SELECT item, edition FROM lastupdate");
            Assert.Equal("prices", t.FieldAsString(0));
            Assert.Equal(42, t.FieldAsInteger(1));
            t.Close();
            db.Close();
            File.Delete(fn);
        }

        // Update files come LZMA-packed: what ExeUtils' encoder writes, its decoder reads back.
        [Fact]
        public void LzmaDecodeReadsWhatTheEncoderWrote()
        {
            // The run of 5000 identical characters compresses well, so the packed stream must come
            // out shorter.
            byte[] data = Encoding.ASCII.GetBytes(string.Join(",", new string('x', 5000), "INSERT INTO t VALUES (1)"));
            MemoryStream packed = new MemoryStream();
            ELVONIA.ExeUtils.LzmaEncode(new MemoryStream(data), packed);
            Assert.True(packed.Length < data.Length);

            // Rewound, because the encoder left the position at the end.
            packed.Position = 0;
            MemoryStream unpacked = new MemoryStream();
            ELVONIA.ExeUtils.LzmaDecode(packed, unpacked, null);
            Assert.Equal(data, unpacked.ToArray());
        }
    }
}
