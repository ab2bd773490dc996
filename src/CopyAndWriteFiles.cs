/*
 * Reads a text file at start, parses it into rows of fields, then copies one .jpg per row. Column
 * SourceIndex names the source image under SourceRootPath, and column DestinationIndex names the
 * copy in DestinationPath.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using IxlaVel.Gaming.Engine;

public class CopyAndWriteFiles : MonoBehaviour {

	private List<List<string>> FileData;
	public string TextFilePath,SourceRootPath,DestinationPath;
	public string[] CategoryNames;
	public int SourceIndex,DestinationIndex;

	void Start () {
		ReadTextFile ();
	}


	void ReadTextFile ()
	{
		string s = File.ReadAllText (TextFilePath);
		FileData = IxlaVel.Gaming.Engine.IO.File.ReadFileServer (s, true);
		CopyAndWrite ();
	}

	void CopyAndWrite ()
	{
		for (int i = 0; i<FileData.Count; i++) 
		{
			
			try 
			{
				// The root needs its own trailing separator: "img/" plus "cat" gives
				// "img/cat.jpg".
				string p = SourceRootPath + FileData [i] [SourceIndex] + ".jpg";
				byte[] b = File.ReadAllBytes (p);
				string SavePath = DestinationPath;
				IxlaVel.Gaming.Engine.IO.File.WriteFile (SavePath, FileData [i] [DestinationIndex] + ".jpg", b);
			}
			catch (FileNotFoundException ex) {
				// Only missing files are caught and logged; other IO errors end the loop.
				Debug.Log (FileData [i] [DestinationIndex] + ".jpg " + ex.FileName);
			}
		}
	}


	void CopyAndWrite (bool isSpaces)
	{
		for (int i = 0; i<FileData.Count; i++) 
		{
			// Column 1 holds an index into CategoryNames, and column 3 holds the image name.
			string p = SourceRootPath + CategoryNames [int.Parse (FileData [i] [1])] + "/" + FileData [i] [3] + ".jpg";

			Debug.Log (p);
			byte[] b = File.ReadAllBytes (p);
			string SavePath = SourceRootPath + "DoodleImages/";
			// The saved name drops spaces, so "red car" becomes "redcar.jpg".
			string fn = FileData [i] [3].Replace (" ", string.Empty);
			IxlaVel.Gaming.Engine.IO.File.WriteFile (SavePath, fn + ".jpg", b);
		}
	}
}
