/*
 * Tests for the preference store and the IO helper, all working on files under /Documents. The
 * constructor deletes the named preference file before each test, so each test starts with no
 * saved values. The tests check that typed values survive a write and a read, that defaults come
 * back when a value is missing or cannot be read, and what Commit returns when there is nothing to
 * write or the write fails. They also check that a second editor merges with keys already saved,
 * that a picture is copied into the photo folder, and that the config flag is saved.
 */
using System.IO;
using library_SharePreferences;
using Xunit;

namespace MelneNo.Tests
{
	public class PreferencesTests
	{
		const string Name = "melneno_tests_prefs";
		/// <summary>
		/// The store keeps this name's values in this file, as the first test checks after a
		/// commit.
		/// </summary>
		const string PrefsFile = "/Documents/" + Name + ".xml";
		private readonly SharedPreference preferences = SharedPreference.getInstance();

		/// <summary>
		/// xUnit creates a new instance for every test, so this reset runs before each one. The
		/// directory is created first because File.Delete throws when the directory is missing, but
		/// not when only the file is missing.
		/// </summary>
		public PreferencesTests()
		{
			Directory.CreateDirectory("/Documents");
			File.Delete(PrefsFile);
		}

		[Fact]
		public void TypedValuesRoundTripThroughTheFile()
		{
			Assert.True(preferences.editor(Name).PutInt("i", -7).PutLong("l", 1L << 40).PutDouble("d", 2.5)
				.PutString("s", "a b").PutObject("o", 42).Commit());
			Assert.True(File.Exists(PrefsFile));
			Assert.Equal(-7, preferences.GetInt("i", 0, Name));
			Assert.Equal(1L << 40, preferences.GetLong("l", 0, Name));
			Assert.Equal(2.5, preferences.GetDouble("d", 0, Name));
			Assert.Equal("a b", preferences.GetString("s", null, Name));
			// The value put with PutObject under "o" reads back as the int 42.
			Assert.Equal(42, preferences.GetInt("o", 0, Name));
		}

		[Fact]
		public void DefaultsComeBackForAMissingFileKeyOrUnreadableValue()
		{
			// No file exists yet, so each getter returns the default it was given.
			Assert.Equal(3, preferences.GetInt("i", 3, Name));
			Assert.Equal("none", preferences.GetString("s", "none", Name));
			preferences.editor(Name).PutString("s", "text").Commit();
			Assert.Equal(4L, preferences.GetLong("missing", 4L, Name));
			// "text" cannot be read as a number, so each numeric getter returns its default (5, 6
			// and 1.5) instead of throwing.
			Assert.Equal(5, preferences.GetInt("s", 5, Name));
			Assert.Equal(6L, preferences.GetLong("s", 6L, Name));
			Assert.Equal(1.5, preferences.GetDouble("s", 1.5, Name));
		}

		[Fact]
		public void CommitWithNothingPutReturnsFalseAndWritesNothing()
		{
			// An editor with nothing put in it returns false from Commit and creates no file.
			Assert.False(preferences.editor(Name).Commit());
			Assert.False(File.Exists(PrefsFile));
		}

		[Fact]
		public void ACommitThatCannotBeWrittenKeepsTheSavedFile()
		{
			preferences.editor(Name).PutInt("i", 1).Commit();
			// A key containing spaces makes the commit fail. The value 1 saved in the previous
			// step must still read back.
			Assert.False(preferences.editor(Name).PutString("not a name", "x").Commit());
			Assert.Equal(1, preferences.GetInt("i", 0, Name));
		}

		[Fact]
		public void ASecondEditorKeepsTheKeysAlreadySaved()
		{
			preferences.editor(Name).PutString("first", "1").Commit();
			// The second editor starts from the saved keys, so "first" is overwritten and both
			// keys end up in the file.
			preferences.editor(Name).PutString("second", "2").PutString("first", "one").Commit();
			Assert.Equal("one", preferences.GetString("first", null, Name));
			Assert.Equal("2", preferences.GetString("second", null, Name));
		}

		[Fact]
		public void CopyFileToDocumentsCopiesUnderANewNameKeepingTheExtension()
		{
			// GetTempFileName creates an empty file. Adding ".jpg" gives a different path that
			// does not exist yet, and the next line writes it.
			string source = Path.GetTempFileName() + ".jpg";
			File.WriteAllBytes(source, new byte[5000]);
			string copy = IOUtil.getInstance().copyFileToDocuments(source);
			Assert.StartsWith(IOUtil.PHOTO_SAVE_DIR + "/", copy);
			Assert.EndsWith(".jpg", copy);
			Assert.NotEqual(Path.GetFileName(source), Path.GetFileName(copy));
			Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(copy));
			// A source file that does not exist gives null, not an exception.
			Assert.Null(IOUtil.getInstance().copyFileToDocuments(source + ".missing"));
		}

		[Fact]
		public void SaveConfigInfoWritesTheSetting()
		{
			// Each call replaces the file's content, so the second write leaves only the 1.
			Assert.True(IOUtil.getInstance().SaveConfigInfo(false));
			Assert.Equal("isSheShiDu:0", File.ReadAllText("/Documents/config_sheshidu_file.jalberia"));
			Assert.True(IOUtil.getInstance().SaveConfigInfo(true));
			Assert.Equal("isSheShiDu:1", File.ReadAllText("/Documents/config_sheshidu_file.jalberia"));
		}
	}
}
