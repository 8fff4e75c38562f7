/*
 * Creates a folder only when it is missing, giving null when it already exists, and deletes every
 * .png file in a folder except the one with the given name.
 */
using System.IO;

/// <summary>
/// スクリーンショット保存先のフォルダを扱う
/// </summary>
public static class DirectoryUtils {

	/// <summary>
	/// フォルダがなければ作る
	/// </summary>
	public static DirectoryInfo SafeCreateDirectory( string path )
	{
		if ( Directory.Exists( path ) )
		{
			return null;
		}
		return Directory.CreateDirectory( path );
	}

	/// <summary>
	/// 以前のスクリーンショット(fileName以外の*.png)を削除する
	/// </summary>
	public static void DeleteDirectoryFiles( string path, string fileName )
	{
		// Only the top folder is searched, and the name is compared exactly, so a kept file named
		// "shot.png" survives while "Shot.png" is deleted.
		foreach ( string file in Directory.GetFiles( path, "*.png" ) )
		{
			if ( Path.GetFileName( file ) != fileName )
			{
				File.Delete( file );
			}
		}
	}
}
