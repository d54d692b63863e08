/*
 * Serializes IMetaStruct data with MessagePack, either to Base64 strings or to files encrypted
 * with AES under the given sekret. A file save writes a randomly suffixed temporary file and then
 * moves it over the target. This runs under one static lock, so synchronous saves and thread-pool
 * saves run one at a time. SaveToFileAsync wraps the same routine in a FileWriterTask: Exec does
 * the save, and Merge logs, sets last_save_error and invokes the callback. LoadFromFile catches
 * exceptions and reports them as status codes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

namespace game {
	public static class StateHelper {

		/// <summary>
		/// Set by both SaveToFile and the async task's Merge, so it holds the result of whichever
		/// save finished last.
		/// </summary>
		public static StateError last_save_error = StateError.OK;

		/// <summary>
		/// str must be Base64 such as SaveToString produces; invalid Base64 throws a
		/// FormatException from Convert rather than returning a MetaIoError.
		/// </summary>
		public static MetaIoError LoadFromString<T>(ref T data, string str) where T: IMetaStruct {
			MemoryStream ms = new MemoryStream(Convert.FromBase64String(str));
			ms.Position = 0;
			MsgPackDataReader dr = new MsgPackDataReader(ms);
			return data.read(dr);
		}

		public static MetaIoError SaveToString<T>(T data, out string str) where T: IMetaStruct {
			MemoryStream ms = new MemoryStream();
			MsgPackDataWriter dw = new MsgPackDataWriter(ms);
			MetaIoError err = data.write(dw);
			// On a write failure str is the empty string, so callers check the returned error, not
			// the string.
			if( err == 0) {
				ms.Position = 0;
				str = Convert.ToBase64String(ms.ToArray());
			} else {
				str = string.Empty;
			}
			return err;
		}

		public static StateError SaveToFile<T>(T data, string file_path, string sekret) where T: IMetaStruct {
			// Appends a random float in [0,1], for example path.~0.4718, so the target stays
			// untouched until the final move.
			string file_path_tmp = string.Concat(file_path, ".~", UnityEngine.Random.value);
			string dummy = string.Empty;
			StateError e = SaveToFileTHS(data, file_path, file_path_tmp, sekret, ref dummy);
			Log.Info("Saving to file: " + file_path + "(" + e + ")");
			last_save_error = e;
			return e;
		}

		public static StateError LoadFromFile<T>(ref T data, string file_path, string sekret) where T: IMetaStruct {
			StateError result = StateError.OK;
			try {
				// have the file at all?
				if( FS.FileExists(file_path)) {
					Error.Verify(!string.IsNullOrEmpty(sekret), "Bad sekret");
					// load the file with saved data
					using(FileStream fs = FS.OpenFile(file_path, FileMode.Open)) {
						if( fs == null) {
							throw new Exception("Can't open file for read: " + file_path);
						}
						// create memory stream
						using( MemoryStream ms = new MemoryStream()) {
							// decipher contents of file to in-memory stream
							AES.Decrypt(fs, ms, sekret);
							// rewind
							ms.Position = 0;
							// deserialize from encrypted log
							MsgPackDataReader m = new MsgPackDataReader(ms);
							MetaIoError e = data.read(m);
							// A file that decrypts but does not deserialize gives DATA_ERR;
							// exceptions from opening, decrypting or reading fall to IO_ERR.
							if( e != MetaIoError.OK) {
								result = StateError.DATA_ERR;
							}
						}
					}
				} else {
					result = StateError.NO_FILE;
				}
			} catch (Exception){
				// any IO errors
				result = StateError.IO_ERR;
			} finally {
				Log.Info("Loading from file: " + file_path + "(" + result + ")");
			}
			return result;
		}
		
		public static StateError SaveToFileTHS<T>(T data, string file_path, string file_path_tmp, string sekret, ref string err_descr) where T: IMetaStruct {
			Error.Verify(!string.IsNullOrEmpty(sekret));

			lock(SaveLock) {
				StateError result = StateError.OK;
				try {
					// open temporary file to write
					string dir = null;
					using (MemoryStream ms = new MemoryStream()) {

						MsgPackDataWriter m = new MsgPackDataWriter(ms);
						// serialize to encryption log
						MetaIoError err = data.write(m);
						if( err == MetaIoError.OK) {
							using(FileStream fs = FS.OpenFile(file_path_tmp, FileMode.Create)) {
								if( fs == null) {
									throw new Exception("Can't create file: " + file_path_tmp);
								}
								// save file's dir to access it then
								dir = Path.GetDirectoryName(fs.Name) + Path.DirectorySeparatorChar;
								// rewind
								ms.Position = 0;
								// encrypt log
								int cb = AES.Encrypt(ms, fs, sekret);
								// Zero encrypted bytes count as a data error, so the swap below is
								// skipped and the previous file stays in place.
								if( cb == 0) {
									err_descr = "Data error: empty data";
									result = StateError.DATA_ERR;
								}
							}
						} else {
							err_descr = "Data write error: " + err;
							result = StateError.DATA_ERR;
						}
					}

					// The old file is moved to a .bak name before the temp file replaces it, and
					// the backup is deleted only after that move.
					if( result == StateError.OK ) {

						// swap 
						string file_path_bak = dir + file_path_tmp + ".bak";
						if( File.Exists(file_path_bak)) {
							File.Delete(file_path_bak);
						}
						if( File.Exists(dir + file_path)) {
							File.Move(dir + file_path, file_path_bak);
						}
						File.Move(dir + file_path_tmp, dir + file_path);
						// delete backup
						if( File.Exists(file_path_bak)) {
							File.Delete(file_path_bak);
						}

					}
				} catch (Exception ex){
					// might be out of disk space - check hresult
					err_descr = "IO write error: " + ex.Message + " at \n" + ex.StackTrace;
					// Keeps the low word of the HRESULT, the Win32 error code; for example,
					// 0x80070070 becomes 0x70.
					long hr = Marshal.GetHRForException(ex) & 0xffff;
					// 0x27 or 0x70 mean "disk full"
					// see http://msdn.microsoft.com/en-us/library/cc231199.aspx
					if ( hr == 0x0027 || hr == 0x0070 ) {
						result = StateError.IO_ERR_DISK_FULL;
					} else {
						result = StateError.IO_ERR;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Shared by every save path, whether synchronous or from the thread pool.
		/// </summary>
		static readonly object SaveLock = new object();

		public delegate void AsyncSaveCb(StateError err);

		/// <summary>
		/// Exec performs the blocking save and stores its status and description. Merge then logs
		/// them, publishes last_save_error and passes the same status to cb if one was given.
		/// </summary>
		public class FileWriterTask<T> : ThreadTask where T: IMetaStruct
		{
				public string sekret;

				public T data;
				public string file_path;
				public string file_path_tmp;

				/// results
				public StateError error;
				public string error_descr = string.Empty;

				public AsyncSaveCb cb;

				public override void Exec() {
					error = SaveToFileTHS(data, file_path, file_path_tmp, sekret, ref error_descr);
				}
				public override void Merge() {
					if( error != StateError.OK) {
						Log.Error(error_descr);
					}
					Log.Info("Async saving to file: " + file_path + "(" + error + ")");
					last_save_error = error;
					if( cb != null) {
						cb(error);
					}
				}
				
		}

		/// <summary>
		/// Returns at once; the result is known only through cb and last_save_error after the task
		/// merges.
		/// </summary>
		public static void SaveToFileAsync<T>(T data, string file_path, string sekret, AsyncSaveCb cb =null) where T: IMetaStruct {

			FileWriterTask<T> ftask = new FileWriterTask<T>{
				sekret = sekret,
				
				data = data,
				file_path = file_path,
				file_path_tmp = string.Concat(file_path, ".~", UnityEngine.Random.value),
				
				cb = cb
			};
			
			ThreadPoolHelper.Queue(ftask);
		}
	}
}
