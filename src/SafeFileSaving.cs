/*
 * File helpers: SafeWriteAllText copies an existing file to a backup before overwriting it,
 * SimpleSafeWriteAllTextNoBackup writes without a backup, and the MD5 helpers hash a string or a
 * file as uppercase hex. Write errors are logged rather than thrown.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class SafeFileSaving : MonoBehaviour
{
	public int maxWriteAttempts;

	public void Start()
	{
	}

	public void Update()
	{
	}

	/// <summary>
	/// Local time as year, month, day, an underscore, then hour, minute and second, with no zero
	/// padding, so the text's length varies.
	/// </summary>
	public string GetNow()
	{
		return string.Concat(new string[]
		{
			DateTime.Now.Year.ToString(),
			DateTime.Now.Month.ToString(),
			DateTime.Now.Day.ToString(),
			"_",
			DateTime.Now.Hour.ToString(),
			DateTime.Now.Minute.ToString(),
			DateTime.Now.Second.ToString()
		});
	}

	public string GetFileExtension(ZeepFileExtension extension)
	{
		// Relies on the enum order: zeepsave to zeeplist give .txt, zeepworkshop gives .ZWS and
		// json gives .json.
		if (extension >= ZeepFileExtension.zeepsave && extension <= ZeepFileExtension.zeeplist)
		{
			return ".txt";
		}
		if (extension != ZeepFileExtension.zeepworkshop)
		{
			return ".json";
		}
		return ".ZWS";
	}

	public string SafeWriteAllText(string writeFolderFullName, string fileName, string contents, string backupFolderFullName, string backupName, ZeepFileExtension fileExtension, bool keepBackups, bool writeTimeInBackup)
	{
		// Folder and file names are joined as plain strings, so the folder arguments need their
		// trailing separator.
		string filePath = writeFolderFullName + fileName;
		try
		{
			if (File.Exists(filePath))
			{
				// With keepBackups, the backup is pastBackups/name_[time_]file.keep in the backup
				// folder, a new one per save when the time is included; otherwise it is
				// name_file.keep, overwritten on each save.
				string backupPrefix = backupFolderFullName;
				if (keepBackups)
				{
					backupPrefix = backupPrefix + "pastBackups/" + backupName + "_";
					if (writeTimeInBackup)
					{
						backupPrefix = backupPrefix + GetNow() + "_";
					}
				}
				else
				{
					backupPrefix = backupPrefix + backupName + "_";
				}
				// The copy comes first, so if it throws, the original file is not rewritten and
				// null is returned.
				File.Copy(filePath, backupPrefix + fileName + ".keep", true);
			}
			File.WriteAllText(filePath, contents);
			return filePath;
		}
		catch (Exception ex)
		{
			string msg = "Error in Save File \n" + ex.Message;
			Debug.LogError(msg);
			return null;
		}
	}

	public void SimpleSafeWriteAllTextNoBackup(string fullFileName, string contents)
	{
		try
		{
			File.WriteAllText(fullFileName, contents);
		}
		catch (Exception ex)
		{
			string msg = "Error in Save File \n" + ex.Message;
			Debug.LogError(msg);
		}
	}

	public string CheckMD5_string(string contents)
	{
		MD5 mD = MD5.Create();
		// The UTF-8 bytes are hashed; 16 hash bytes at two hex digits each give 32 characters.
		byte[] hash = mD.ComputeHash(Encoding.UTF8.GetBytes(contents));
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			stringBuilder.Append(hash[i].ToString("X2"));
		}
		return stringBuilder.ToString();
	}

	public string CheckMD5_file(string filename)
	{
		// Returns null when the file does not exist.
		if (File.Exists(filename))
		{
			using (MD5 mD = MD5.Create())
			{
				using (FileStream fileStream = File.OpenRead(filename))
				{
					byte[] hash = mD.ComputeHash(fileStream);
					StringBuilder stringBuilder = new StringBuilder();
					for (int i = 0; i < hash.Length; i++)
					{
						stringBuilder.Append(hash[i].ToString("X2"));
					}
					return stringBuilder.ToString();
				}
			}
		}
		return null;
	}

	public enum ZeepFileExtension
	{
		json,
		zeepsave,
		zeeplevel,
		zeeplist,
		zeepworkshop
	}
}
