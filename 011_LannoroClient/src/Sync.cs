/*
 * Runs a two-phase sync that the caller drives by calling Start once and then polling Tick until
 * it returns something other than SyncInProgress. In the first phase, the shared
 * FileDownloaderQueue holds a single whitelist download for this device. Tick then parses and
 * validates the whitelist, asks the update callback about outdated scenarios, saves the whitelist,
 * raises OnWhitelistUpdated, and replaces the queue with an acknowledgement task plus scenario and
 * material downloads. In the second phase, Tick reports percentage progress and, at completion,
 * lists the names of failed tasks. The isDownloadingWhitelist flag selects the phase; a null
 * syncQueue means no sync is running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Lannoro.Client
{
	internal sealed class Sync
	{
		public delegate void FileDownloaded(object sender, FileDownloadEventArg e);
		public delegate void WhitelistUpdated(object sender, WhitelistSyncArgs e);
		public event FileDownloaded OnFileDownloaded;
		public event WhitelistUpdated OnWhitelistUpdated;

		/// <summary>
		/// The callback is stored before any earlier sync is aborted, so CheckForUpdates always
		/// uses the callback from the most recent Start. A running queue is aborted rather than
		/// left to finish alongside the new one.
		/// </summary>
		public void Start(LannoroManager.SyncUpdateCallback updateCallback)
		{
			this.updateCallback = updateCallback;
			if (syncQueue != null)
				Abort();

			// This switches Tick into the whitelist phase. The whitelist URL is the configured
			// base URL with the device id appended directly.
			isDownloadingWhitelist = true;
            List<FileDownloaderQueue.DownloadTaskQueue> initialSyncQueue = new List<FileDownloaderQueue.DownloadTaskQueue>();
            initialSyncQueue.Add(new FileDownloaderQueue.DownloadTaskQueue()
            {
                task = new FileDownloader.DownloadTask() { url = Config.WhiteListUrl + Config.Get().DeviceId() },
                taskName = ""
            });

			syncQueue = new FileDownloaderQueue(initialSyncQueue);
		}

		/// <summary>
		/// The out values are reset on every call, so callers see 0, an empty file name and an
		/// empty failure list unless the phase-two branch fills them. A call made after Abort,
		/// after a failure return or after a completed sync hits the null check and returns
		/// ConnectionFailed.
		/// </summary>
		public Result Tick(out int progress, out string currentFile, out List<string> failedScenarios)
		{
			progress = 0;
			currentFile = "";
			failedScenarios = new List<string>();

			if (syncQueue == null)
			{
				Log.WriteLine("Sync.Tick() was called when no sync was in progress.");
				return Result.ConnectionFailed;
			}

			int numberOfCompleteTasks;
			string currentTask;
			// GetProgress is read before the phase check, so both phases use the same completed
			// flag and count.
			bool tasksIsCompleted = syncQueue.GetProgress(out numberOfCompleteTasks, out currentTask);
			if (isDownloadingWhitelist)
			{
                if (!tasksIsCompleted)
                {
                    // Report back no progress
                    progress = 0;
                    currentFile = "";
                }
                else
                {
                    // Process and start downloading what has to be downloaded.
                    var results = syncQueue.GetResults();
                    // The whitelist queue held exactly one task, so any other result count is
                    // treated as corrupted data.
                    if (results.Count != 1)
                    {
                        Log.WriteLine("No sync result was available after downloading the whitelist.");
                        Abort();
                        return Result.CorruptedData;
                    }

                    if (results[0].result == FileDownloader.Result.Succeeded)
                    {
                        Whitelist whitelist;
                        Result result = ProcessWhitelist(results[0].content, out whitelist);
                        if (result != Result.Ok)
                        {
                            LogWhitelistError(result);
                            Abort();
                            return result;
                        }

                        // The download list starts with scenarios missing on disk. CheckForUpdates
                        // may then append outdated scenarios if the user agrees.
                        List<Scenario> scenariosToDownload = whitelist.GetListOfScenariosMissingOnDisk();

                        // A Cancel answer from the update callback aborts the whole sync before
                        // anything is saved.
                        if (!CheckForUpdates(whitelist, ref scenariosToDownload))
                        {
                            Abort();
                            return Result.Aborted;
                        }

                        FileDownloaderQueue.DownloadTaskQueue ackTask = new FileDownloaderQueue.DownloadTaskQueue();
                        // CommitWhitelist saves the whitelist and fills ackTask. That task becomes
                        // the first download of phase two.
                        result = CommitWhitelist(whitelist, ref ackTask);
                        if (result != Result.Ok)
                        {
                            LogWhitelistError(result);
                            Abort();
                            return result;
                        }

                        // The argument lists are built only when a handler is attached, since
                        // nothing else uses them.
                        if (OnWhitelistUpdated != null)
                        {
                            WhitelistSyncArgs args = UpdateScenarioLists(ref whitelist, ref scenariosToDownload);
                            OnWhitelistUpdated(this, args);
                        }

                        StartDownloadScenarios(scenariosToDownload, ackTask);
                        // Control falls through to return SyncInProgress, so the caller keeps
                        // ticking into the download phase.
                        isDownloadingWhitelist = false;
                    }
                    else
                    {                        
                        LogDownloadError(results[0]);

                        if (results[0].ex != null)
                            Log.WriteException(results[0].ex);

                        // The message combines the numeric HTTP status with the UTF-8 response
                        // body, for example "Server returned (400) unknown device". The checks
                        // below match against this text.
                        string message = "Server returned (" + (int)results[0].statusCode + ") ";
                        if (results[0].content != null)
                        {
                            System.Text.Encoding e = System.Text.Encoding.UTF8;
                            message += e.GetString(results[0].content);
                        }

                        Log.WriteLine(message);

                        // Abort runs before every return in this branch, so a later Tick returns
                        // ConnectionFailed until Start is called again.
                        Abort();

                        // Only a 400 response is inspected for known phrases, matched
                        // case-insensitively. Every other failure, including a 400 without either
                        // phrase, becomes NoConnection.
                        if (results[0].statusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (message.ToLower().Contains("unknown device") == true)
                            {
                                return Result.UnknownDevice;
                            }
                            else if (message.ToLower().Contains("unsupported version") == true)
                            {
                                return Result.UnsupportedVersion;
                            }
                        }

                        return Result.NoConnection;
                    }
                }
			}
			else
			{
				if (!tasksIsCompleted)
				{
					// update ticker
					progress = (int)(100.0 * (numberOfCompleteTasks+1) / (numberOfFilesDownloading+1));
					currentFile = currentTask;
				}
				else
				{
					// ok, all done
					progress = 100;
					currentFile = "";

					// check status of downloads
					var results = syncQueue.GetResults();
					foreach (var result in results)
					{
						if (result.result != FileDownloader.Result.Succeeded)
						{
							// Failed tasks are reported by taskName, which is the scenario or
							// material file name, not the local path.
							failedScenarios.Add(result.task.taskName);
							LogDownloadError(result);
						}
					}

					// Clearing the queue ends the sync without calling Abort, because every task
					// has already finished.
					syncQueue = null;
					return Result.Ok;
				}
			}

			return Result.SyncInProgress;
		}

        /// <summary>
        /// The result has two lists. The first holds every scenario found on disk, marked as
        /// non-patient cases, followed by patient cases found on disk, marked as patient cases. The
        /// second holds the scenarios queued for download, all marked as non-patient. Either list
        /// is null rather than empty when it has no items. The ref parameters are read but never
        /// reassigned.
        /// </summary>
        private WhitelistSyncArgs UpdateScenarioLists(ref Whitelist whitelist, ref List<Scenario> scenariosToDownload) 
        {
            List<BasicScenarioInfo> updatedScenarios = null;
            List<BasicScenarioInfo> scenariosDownloaded = null;

            {
                List<Scenario> scenariosList = whitelist.GetListOfScenariosFoundOnDiskAsScenarioList();
                if (scenariosList.Count > 0) 
                {
                    updatedScenarios = new List<BasicScenarioInfo>();
                    foreach (var item in scenariosList) {
                        updatedScenarios.Add(ToBasicScenarioInfo(item, false));
                    }
                }                
            }

            {
                List<Scenario> patientSituationList = whitelist.GetListOfPatientCasesFoundOnDiskAsScenarioList();
                if (patientSituationList.Count > 0)
                {
                    if (updatedScenarios == null)
                        updatedScenarios = new List<BasicScenarioInfo>();

                    foreach (var item in patientSituationList)
                    {
                        updatedScenarios.Add(ToBasicScenarioInfo(item, true));
                    }
                }

                if (scenariosToDownload.Count > 0)
                {
                    scenariosDownloaded = new List<BasicScenarioInfo>();
                    foreach (var item in scenariosToDownload)
                    {
                        scenariosDownloaded.Add(ToBasicScenarioInfo(item, false));
                    }
                }

                return new WhitelistSyncArgs(updatedScenarios, scenariosDownloaded);
            }            
        }

        /// <summary>
        /// This copies the shared fields and then fills the rest from the patient-case header or
        /// the scenario header. The display name is header name, dot, header guid, then the
        /// extension of the zip name. For example, "Heart", "abc" and "x.zip" give "Heart.abc.zip";
        /// a null zip name gives "Heart.abc".
        /// </summary>
        private BasicScenarioInfo ToBasicScenarioInfo(Scenario v, bool isPatientCase)
        {
            BasicScenarioInfo item = new BasicScenarioInfo();
            item.isPatientCase = isPatientCase;
            item.guid = v.guid;
            item.group = v.group;
            item.licenseId = v.licenseId;
            item.revision = v.revision;
            item.sku = v.sku;

            if (item.isPatientCase == true)
            {
                PatientCaseInfo patientCaseInfo = v.GetPatientCaseInfo();
                item.patientcaseId = patientCaseInfo.id;
                item.scenarioName = string.Format("{0}.{1}{2}",
                    patientCaseInfo.name, patientCaseInfo.guid, Path.GetExtension(v.scenarioZipname == null ? "" : v.scenarioZipname));
                item.scenarioZipName = v.scenarioZipname;
                item.scenarioFilenameOnDisk = patientCaseInfo.scenarioFilenameOnDisk;
                item.practice = patientCaseInfo.practice;
                item.expired = patientCaseInfo.expired;
                item.expireInfo = patientCaseInfo.expireInfo;
                // Patient cases never carry material, so their material fields stay at their
                // defaults.
                item.hasMaterial = false;
            }
            else
            {
                ScenarioInfo scenarioInfo = v.GetScenarioInfo();
                item.scenarioName = string.Format("{0}.{1}{2}",
                    scenarioInfo.name, scenarioInfo.guid, Path.GetExtension(v.scenarioZipname == null ? "" : v.scenarioZipname));
                item.scenarioZipName = v.scenarioZipname;
                item.scenarioFilenameOnDisk = scenarioInfo.scenarioFilenameOnDisk;                
                // The material name uses the scenario's own guid rather than the header guid. For
                // example, material file "notes.pdf", guid "g1" and zip "m.zip" give
                // "notes.g1.zip".
                item.materialName = string.Format("{0}.{1}{2}",
                    Path.GetFileNameWithoutExtension(v.materialFilename), v.guid, 
                    Path.GetExtension(v.materialZipname == null ? "" : v.materialZipname));
                item.materialZipName = v.materialZipname;
                item.hasMaterial = !String.IsNullOrEmpty(item.materialZipName);
                item.materialFilenameOnDisk = scenarioInfo.materialFilenameOnDisk;
                item.practice = scenarioInfo.practice;
                item.expired = scenarioInfo.expired;
                item.expireInfo = scenarioInfo.expireInfo;
            }

            return item;
        }

		/// <summary>
		/// Calling this repeatedly or with no sync running does nothing.
		/// </summary>
		public void Abort()
		{
			if (syncQueue == null)
				return;

			syncQueue.Abort();
			syncQueue = null;
		}

		/// <summary>
		/// The steps must run in this order: loading, validation, locating files on disk, then
		/// reading scenario headers. Each Return exception maps to the Result of the same name, and
		/// any other exception gives Unknown. On a non-Ok result the caller ignores the out
		/// whitelist.
		/// </summary>
		private Result ProcessWhitelist(byte[] content, out Whitelist whitelist)
		{
			whitelist = null;
			try
			{
				whitelist = new Whitelist();
				whitelist.LoadFromStream(new MemoryStream(content));
				whitelist.ValidateNewWhitelist();
				whitelist.FindFilesOnDisk();
                whitelist.LoadScenarioHeaderInfo(); 
			}
			catch (Return.WhitelistNotFound)
			{
				return Result.WhiteListNotFound;
			}
			catch (Return.CorruptedData)
			{
				return Result.CorruptedData;
			}
			catch (Return.DeviceIDError)
			{
				return Result.DeviceIDError;
			}
			catch (Return.ValidationError)
			{
				return Result.ValidationError;
			}
            catch (Return.ExpiredError)
            {
                return Result.ExpiredError;
            }
            catch (Return.ClockError)
            {
                return Result.ClockError;
            }
			catch 
			{ 
				return Result.Unknown; 
			}

			return Result.Ok;
		}

		/// <summary>
		/// Returns false only when the user cancels. If nothing needs updating, the callback is not
		/// called at all. Any answer other than Yes or Cancel keeps the outdated scenarios out of
		/// the download list but lets the sync continue.
		/// </summary>
		private bool CheckForUpdates(Whitelist whitelist, ref List<Scenario> scenariosToDownload)
		{
			// are some scenarios out of date and need to be updated?
			List<Scenario> scenariosToUpdate = whitelist.FindScenariosToUpdate();
			if (scenariosToUpdate.Count > 0)
			{
				List<string> updateList = new List<string>();
				foreach (var scenario in scenariosToUpdate)
				{
                    // The callback is shown bare file names, without their folder.
                    updateList.Add(Path.GetFileName(scenario.scenarioFilename));
				}

				// Ask do you want to update
				SyncAnswer answer = updateCallback(updateList);
				if (answer == SyncAnswer.Cancel)
				{
					return false;
				}
				else if (answer == SyncAnswer.Yes)
				{
					foreach (Scenario scenario in scenariosToUpdate)
						scenariosToDownload.Add(scenario);
				}
			}

			return true;
		}

        /// <summary>
        /// If Save throws, ackTask is left as the caller created it and the error is returned. The
        /// caller then aborts, so that task is never queued.
        /// </summary>
        private Result CommitWhitelist(Whitelist whitelist, ref FileDownloaderQueue.DownloadTaskQueue ackTask)
        {
            try
            {
                // save the whitelist
                whitelist.Save();

                // create the acknowlegement task
                whitelist.MakeAcknowledgement(ref ackTask);

                // save all read data from scenario headers
                whitelist.SaveHiddenData();
            }
            catch (Return.AccessDenied)
            {
                return Result.AccessDenied;
            }
            catch (Return.NoConnection)
            {                
                return Result.NoConnection;
            }
            catch
            {
                return Result.Unknown;
            }

            return Result.Ok;
        }

		private void StartDownloadScenarios(List<Scenario> scenariosToDownload, FileDownloaderQueue.DownloadTaskQueue ackTask)
		{
			List<FileDownloaderQueue.DownloadTaskQueue> downloadTasks = new List<FileDownloaderQueue.DownloadTaskQueue>();

			// always update acknowledgement
			downloadTasks.Add(ackTask);

			foreach (Scenario scenario in scenariosToDownload)
			{
                // Each scenario's local file name is built by Config from its file name and guid,
                // so different scenarios with the same file name get distinct paths.
                string scenarioFileName = Config.Get().CreateScenarioFilename(scenario.scenarioFilename, scenario.guid);
				downloadTasks.Add(new FileDownloaderQueue.DownloadTaskQueue()
					{
						task = new FileDownloader.DownloadTask() { url = scenario.scenarioUrl },
                        taskName = scenario.scenarioFilename,
						fileName = scenarioFileName
					});

				// does the simulation scenario have a material file?
				if (scenario.materialFilename != "")
				{
                    string materialFileName = Config.Get().CreateMaterialFilename(scenario.materialFilename, scenario.guid);
					downloadTasks.Add(new FileDownloaderQueue.DownloadTaskQueue()
						{
							task = new FileDownloader.DownloadTask() { url = scenario.materialUrl },
                            taskName = scenario.materialFilename,
							fileName = materialFileName
						});
				}
			}

			// keep count of number of files to download
			numberOfFilesDownloading = downloadTasks.Count;

			// start up the download process
			syncQueue = new FileDownloaderQueue(downloadTasks);
			// Only this phase-two queue forwards per-file events. The whitelist queue created in
			// Start has no handler attached.
			syncQueue.OnFileDownloaded += syncQueue_OnFileDownloaded;
		}

		/// <summary>
		/// Re-raises the queue's event with this Sync as the sender, and only when a handler is
		/// attached.
		/// </summary>
		private void syncQueue_OnFileDownloaded(object sender, FileDownloadEventArg e)
		{
			if (OnFileDownloaded != null)
			{
				OnFileDownloaded(this, e);
			}
		}

		private void LogDownloadError(FileDownloaderQueue.DownloadResult result)
		{
			Log.WriteLine("DownloadResult.result returned: " + result.result);
            // During the whitelist phase the task name is replaced with "Whitelist".
            Log.WriteLine("DownloadResult.name: " + (isDownloadingWhitelist ? "Whitelist" : result.task.taskName));
			if (result.ex != null) {
                Log.WriteLine("DownloadResult.ex:");                
				Log.WriteException(result.ex);
            }
		}

		private void LogWhitelistError(Result result)
		{
			Log.WriteLine("WhitelistError: " + result);
		}

		/// <summary>
		/// Set by Start and called by CheckForUpdates when scenarios are out of date.
		/// </summary>
		LannoroManager.SyncUpdateCallback updateCallback;
		/// <summary>
		/// Null when no sync is running. It holds the whitelist queue in phase one and the file
		/// queue in phase two.
		/// </summary>
		FileDownloaderQueue syncQueue;
		bool isDownloadingWhitelist;
		/// <summary>
		/// Set by StartDownloadScenarios, including the acknowledgement task, and read only by the
		/// progress formula.
		/// </summary>
		int numberOfFilesDownloading;
	}
}
