/*
 * Keeps one open cache file per document name in a dictionary, opening it on first use from a file
 * under the documents path. Reads and writes store FolderSettings as serialized pages under a
 * lower-cased key. Closing a document saves its file and removes it from the dictionary. Clearing
 * closes everything first and then deletes the matching files in the documents directory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;


static class DocumentStore {
	//----------
	private static Dictionary<string, CacheFile> storages =	new Dictionary<string, CacheFile>(); //
	//----------
	private static CacheFile GetStorage(string name)
	{
		// Names are upper-cased and trimmed here and in CloseDocument, so "doc " and "DOC" map to
		// the same entry and the same file.
		CacheFile storage = null;
		//
		name = name.ToUpper().Trim();
		//
		if (!storages.ContainsKey(name)) {
			//
			storage = new CacheFile();
			//
			storage.Open(Path.Combine(Program.GetDocumentsPath(), name + ResourceStrings.GetString(102193638)));
			//
			storages.Add(name, storage);
		} else {
			// Later calls return this same open instance, so writes build up in it until
			// CloseDocument or CloseAll saves it.
			storage = storages[name];
		}
		//
		return storage;
	} // CacheFile
	//----------
	public static FolderSettings ReadEntry(string name, string key)
	{
		//
		CacheFile storage = GetStorage(name);
		//
		key = key.ToLower();
		//
		byte[] data = storage.GetPage(key);
		//
		if (Helpers.IsNullOrEmpty(data)) return null;
		//
		FolderSettings settings = new FolderSettings();
		//
		settings.Deserialize(data);
		//
		return settings;
		//
	} // FolderSettings
	//----------
	public static void WriteEntry(string name, string key, FolderSettings settings)
	{
		//
		CacheFile storage = GetStorage(name);
		//
		key = key.ToLower();
		//
		byte[] data = settings.Serialize();
		//
		storage.SetPage(key, data);
		//
	} // void
	//----------
	public static void CloseDocument(string name)
	{
		//
		name = name.ToUpper().Trim();
		CacheFile storage;
		// For a name that was never opened, TryGetValue leaves storage null, so closing it does
		// nothing.
		storages.TryGetValue(name, out storage);
		//
		if (storage != null)	{
			//
			storage.Save();
			//
			storages.Remove(name);
		}
	}
	//----------
	public static void CloseAll()
	{
		// Every open file is saved before Clear drops the references, so pages written since
		// opening reach disk.
		foreach (CacheFile storage in storages.Values) storage.Save();
		//
		storages.Clear();
	}
	//----------
	public static void ClearDocumentFiles()
	{
		//
		CloseAll();
		//
		string[] files = Directory.GetFiles(Program.GetDocumentsPath(), ResourceStrings.GetString(102193660));
		//
		foreach (string file in files)	File.Delete(file);
	}
} // static DocumentStore
