/*
 * Gives each test a fresh temporary folder as the current directory, with a newly created
 * database, and restores the previous directory when the test object is disposed.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScoreContactReport.Tests
{
    /// <summary>
    /// 各テストを専用の一時作業フォルダで実行する(zogn.db と zalnemex.log は相対パス)
    /// </summary>
    public abstract class TestEnv : IDisposable
    {
        private readonly string m_strPrevDir = Environment.CurrentDirectory;

        protected string WorkDir { get; } = Path.Combine(Path.GetTempPath(), "zogn-test-" + Guid.NewGuid().ToString("N"));

        protected TestEnv()
        {
            Directory.CreateDirectory(WorkDir);
            // The current directory is shared by the whole process, which is why parallel test
            // runs are switched off for the assembly.
            Environment.CurrentDirectory = WorkDir;
            DBAccess.CreateDatabase(Defs.STR_DB_FILENAME);
        }

        public void Dispose()
        {
            // The old directory is restored before deleting, because the work folder stays current
            // until then. A failed delete is ignored.
            Environment.CurrentDirectory = m_strPrevDir;
            try { Directory.Delete(WorkDir, true); } catch { }
        }
    }
}
