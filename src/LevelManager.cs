/*
 * Builds the game's catalogue of levels from three sources (the official collection, the local
 * level folder and the cached workshop folder) into one dictionary keyed by level UID, plus a tree
 * of DirectoryOrLevel folders for browsing. LoadAllLevels runs the loaders in a fixed order:
 * official levels, local levels, a scan of the workshop cache that parses every cached file and
 * writes a JSON list, then a workshop load. The workshop load reads that list, brings it in line
 * with the platform subscriptions and files each level under its author. Every loader parses level
 * text through LoadLevel, which splits it into '$' segments. The dictionary, the folder fields and
 * the list of downloaded items are shared by all these steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Steamworks.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class LevelManager : MonoBehaviour
{
    #region public variables
    public static LevelManager instance;

    [Header("References")]
    [SerializeField]
    public LevelCollectionScriptableObject AllAdventureLevels;

    [SerializeField]
    public LevelModeBase LevelModePrefab;

    [SerializeField]
    public Texture2D FallbackThumbnail;

    /// <summary>
    /// Keyed by LevelUID. The official and cache loaders use Add, which throws on a UID already
    /// present, while the local loader overwrites. LoadWorkshopLevelsAsync replaces the whole
    /// object with a new dictionary, so a reference held from before that call goes stale.
    /// </summary>
    public Dictionary<string, LevelScriptableObject> LevelDictionary = new();


    /// <summary>
    /// Root of the browse tree, rebuilt by LoadAllLevels from whichever of the official, local and
    /// workshop folders have entries.
    /// </summary>
    public DirectoryOrLevel OverviewDirectory;
    public DirectoryOrLevel AdventureDirectory;
    /// <summary>
    /// Must be assigned before loading: LoadLocalLevelsAsync replaces its content but never creates
    /// the folder itself.
    /// </summary>
    public DirectoryOrLevel LocalDirectory;
    /// <summary>
    /// Replaced with a new folder by both the cache scan and the workshop load, so references taken
    /// before a load point at an older folder.
    /// </summary>
    public DirectoryOrLevel WorkshopDirectory;
    /// <summary>
    /// Holds one folder per author. Nothing here resets it, so authors found by earlier loads stay
    /// listed.
    /// </summary>
    public DirectoryOrLevel WorkshopAuthorDirectory;
    /// <summary>
    /// Keyed by the owner's SteamID, with 0 for items whose owner could not be queried. Like
    /// WorkshopAuthorDirectory, it persists across loads.
    /// </summary>
    public Dictionary<ulong, DirectoryOrLevel> AuthorDirectories = new();
    #endregion

    #region private variables
    /// <summary>
    /// Compared exactly with the file's extension, so a file ending in .JSON is skipped by the
    /// local loader.
    /// </summary>
    public string jsonFileExtension = ".json";
    /// <summary>
    /// Written into the root of the workshop cache by the scan. The scan's file filter excludes
    /// this name, so the list is never parsed as a level.
    /// </summary>
    public string listOfCachedWorkshopLevelsFile = "listOfCachedWorkshopLevels.json";
    /// <summary>
    /// Set by CreateListOfAllCachedWorkshopLevels even when the folder is missing.
    /// LoadWorkshopLevelsAsync reads it, so the scan has to run first.
    /// </summary>
    public DirectoryInfo globalWorkshopDir;
    /// <summary>
    /// Grows by one for each successful DownloadWorkshopItem and shrinks in RemoveWorkshopItem.
    /// LoadWorkshopLevelsAsync compares its count before and after the downloads to count installs.
    /// </summary>
    public List<ExtendedItem> mostRecentGottenItems = new();

    public List<ExtendedItem> missingItems = new();

    /// <summary>
    /// When true, LoadWorkshopLevelsAsync reports completion at once and skips the subscription
    /// check, the downloads and the removals.
    /// </summary>
    public bool showFastLoadingText = false;

    /// <summary>
    /// The adventure level being played, or null.
    /// </summary>
    public LevelInfo CurrentLevel;
    #endregion

    #region properties

    public static LevelManager Instance { get; set; }
    
    #endregion
    
    #region functions

    /// <summary>
    /// Both static references point at the most recent LevelManager to wake, so a second one
    /// replaces the first.
    /// </summary>
    public void Awake()
    {
        Instance = this;
        instance = this;
    }


    public DirectoryOrLevel GetOverviewDirectory()
    {
        return OverviewDirectory;
    }

    public DirectoryOrLevel GetAdventureDirectory()
    {
        return AdventureDirectory;
    }

    public DirectoryOrLevel GetLocalDirectory()
    {
        return LocalDirectory;
    }

    public DirectoryOrLevel GetWorkshopDirectory()
    {
        return WorkshopDirectory;
    }

    public DirectoryOrLevel GetWorkshopAuthorDirectory()
    {
        return WorkshopAuthorDirectory;
    }

    public List<LevelScriptableObject> GetAllLevels()
    {
        // Returns a new list, so callers can change it without touching the dictionary.
        return LevelDictionary.Values.ToList();
    }

    public LevelScriptableObject GetFirstWorkshopLevel(ulong workshopid)
    {
        // Returns the first level whose workshopId matches, or null when none does.
        return LevelDictionary.Values.FirstOrDefault(l => l.workshopId == workshopid);
    }

    public bool TryGetLevel(string leveluid, out LevelScriptableObject level)
    {
        return LevelDictionary.TryGetValue(leveluid, out level);
    }

    /// <summary>
    /// The stages are awaited one after another, and each reports through callback with a progress
    /// fraction and a message such as "Loading Local Levels (3/10)". The dictionary and overview
    /// are cleared first, but LocalDirectory and, when the platform is ready,
    /// WorkshopAuthorDirectory must already exist.
    /// </summary>
    public async Task LoadAllLevels(UnityAction<float, string> callback)
    {
        LevelDictionary.Clear();
        OverviewDirectory = new DirectoryOrLevel();

        int totalLevels;
        var currentLevel = 0;

        // Created only when missing, so an existing folder keeps its entries across loads.
        if (AdventureDirectory == null)
            AdventureDirectory = new DirectoryOrLevel();

        // add all levels from adventure directory

        await LoadAdventureLevelsAsync((progress, current, total) =>
        {
            // currentLevel and totalLevels only feed the message text; each stage overwrites them.
            currentLevel = current;
            totalLevels = total;
            callback.Invoke(progress, "Loading Official Levels (" + currentLevel + "/" + totalLevels + ")");
        });
        
        #region local levels

        await LoadLocalLevelsAsync((progress, current, total) =>
        {
            currentLevel = current;
            totalLevels = total;
            callback.Invoke(progress, "Loading Local Levels (" + currentLevel + "/" + totalLevels + ")");
        });

        #endregion

        #region workshop

        // The scan must come before the workshop load: it sets globalWorkshopDir, which the load
        // reads, and it writes the list file that the load parses.
        await CreateListOfAllCachedWorkshopLevels((progress, current, total) =>
        {
            currentLevel = current;
            totalLevels = total;
            callback.Invoke(progress, "Checking Workshop Cache (" + currentLevel + "/" + totalLevels + ")");
        });

        await LoadWorkshopLevelsAsync((progress, current, total) =>
        {
            currentLevel = current;
            totalLevels = total;
            callback.Invoke(progress, "Loading Workshop Levels (" + currentLevel + "/" + totalLevels + ")");
        });

        #endregion

        // The overview holds the folders that have levels, each entry knowing its folder.
        OverviewDirectory.directoryName = "Overview";
        // A folder with no entries is left out of the overview. WorkshopDirectory here is the one
        // the workshop load set last, and WorkshopAuthorDirectory is not added.
        foreach (var folder in new[] { AdventureDirectory, LocalDirectory, WorkshopDirectory }.Where(f => f.content.Count > 0))
        {
            folder.parent = OverviewDirectory;
            folder.content.ForEach(entry => entry.parent = folder);
            OverviewDirectory.content.Add(folder);
        }
    }

    /// <summary>
    /// There is no await, so the method runs to the end synchronously and returns a completed task.
    /// </summary>
    public async Task LoadAdventureLevelsAsync(UnityAction<float, int, int> callback)
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // Flattens every collection's level list into one list, keeping collection order.
        var levels = AllAdventureLevels.allLevels.SelectMany(c => c.levels).ToList();
        Debug.Log($"{levels.Count} total official levels.");
        
        // On the loading scene only a first batch is loaded. With maxPopulatedLevels 30, 30 × 0.33
        // = 9.9 rounds to 10, and when there are more than 10 levels the first 11 are kept, since
        // GetRange takes populateAmount + 1.
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            var populateAmount = Mathf.RoundToInt(Singleton.Instance.maxPopulatedLevels * 0.33f);
            if (populateAmount < levels.Count)
                levels = levels.GetRange(0, populateAmount + 1);
        }

        var count = 0;
        
        for(int i = 0; i < levels.Count; i++ )
        {
            var level = levels[i];
            // A missing file is logged and skipped. It gets no progress callback and does not
            // raise count.
            if (File.Exists(level.Pathname) == false)
            {
                Debug.Log($"No \"{level.UID}\" level file found at: {level.Pathname}");
                continue;
            }

            // level.UID is passed as the override, so unless it is null it must have exactly 7
            // characters or LoadLevel throws. The file's own UID is then kept in psuedoUID.
            var loadedLevel = LoadLevel(new FileInfo(level.Pathname), false, level.UID);
            loadedLevel.isOfficialLevel = true;
            // Add throws if an earlier official level already used this UID, since the dictionary
            // was cleared just before.
            LevelDictionary.Add(loadedLevel.LevelUID, loadedLevel);

            // callback
            var progress = (float)i / levels.Count;
            // Progress uses the loop index while count only counts loaded levels, so the two
            // differ after a skipped file. The first call reports progress 0 and count 0.
            callback?.Invoke(progress, count, levels.Count);

            count++;
        }
        sw.Stop();

        UnityEngine.Debug.LogWarning("LoadAdventureLevelsAsync took " + sw.ElapsedMilliseconds + "ms");
    }

    /// <summary>
    /// Being async void, its caller cannot await it, and it may return before the rescan ends.
    /// recentSavedFile has to be set by a save before this is called.
    /// </summary>
    public async void ReloadLocalLevel()
    {
        // remove level with overwriteUID from dictionary
        if (FileManager.recentSavedFile == null)
        {
            Debug.LogError($"Can't reload local level, recentSavedFile is null, this is strange");
            return;
        }

        // The file is parsed only to learn its UID; the rescan below is what puts the level into
        // the dictionary.
        var level = LoadLevel(FileManager.recentSavedFile, false, null);
        
        // delete all levels with this UID
        var old =
            GrabLevels(LocalDirectory).FirstOrDefault(l => l.
                splitID == level.LevelUID);
        // old is found by matching splitID against the UID across the whole nested local tree.
        // When nothing matches, nothing is removed and only the rescan runs.
        if (old != null)
        {
            RemoveWorkshopItem(old.newSingleContent); // deletes all levels with same ID
        }

        // Full rescan of the local folder; each local level found replaces its UID's entry.
        await LoadLocalLevelsAsync((_, _, _) => {});
    }

    /// <summary>
    /// Rebuilds LocalDirectory's entries from scratch and overwrites dictionary entries by UID.
    /// When it runs on its own, as ReloadLocalLevel does, a level removed from disk leaves
    /// LocalDirectory but stays in the dictionary.
    /// </summary>
    public async Task LoadLocalLevelsAsync(UnityAction<float, int, int> callback)
    {
        var stopwatch = new Stopwatch();
        stopwatch.Start();
        
        // remove old local levels. without this, it'll keep populating
        LocalDirectory.content = new List<DirectoryOrLevel>();
        // Only ensures the folder exists; the files themselves come from
        // FileManager.GetAllLocalLevels.
        var address = FileManager.GetZeepkistPath() + "LocalLevels";

        //make directory if it doesn't exist
        if (!Directory.Exists(address))
        {
            Directory.CreateDirectory(address);
        }

        // gets local levels
        FileInfo[] Files = FileManager.GetAllLocalLevels().ToArray();
        int totalLevels = Files.Length;
        for (int i = 0; i < totalLevels; i++)
        {
            var file = Files[i];
            string filename = Path.GetFileName(file.Name);
            string ext = Path.GetExtension(file.Name);
            
            // Only .json files are loaded, compared case-sensitively, and skipped files get no
            // callback.
            if (ext != jsonFileExtension)
                continue;
            
            // Will give us name and author if it exists
            var split = filename.Split(new[] { " - " }, StringSplitOptions.None);
            // Passing null keeps the file's own UID, or a new one from CreateLevelUID when the
            // file has none.
            var loadedLevel = LoadLevel(file, false, null);
            loadedLevel.isLocalLevel = true;

            if (loadedLevel == null)
            {
                continue;
            }

            // A rescan finds the local levels already listed, so each one replaces its UID's entry.
            LevelDictionary[loadedLevel.LevelUID] = loadedLevel;
            LocalDirectory.content.Add(new DirectoryOrLevel(loadedLevel));

            // Reports the 0-based index as current, so with 10 files the last call is (0.9, 9,
            // 10).
            callback?.Invoke((float)i / totalLevels, i, totalLevels);
        }
        stopwatch.Stop();
        Debug.LogWarning($"load all cached local levels took {stopwatch.ElapsedMilliseconds}ms");
    }

    /// <summary>
    /// Collects level entries depth first. Each "content" entry is kept in order and each
    /// "directory" is replaced in place by the levels inside it. Entries of any other type, and
    /// empty folders, add nothing.
    /// </summary>
    public List<DirectoryOrLevel> GrabLevels(DirectoryOrLevel directory)
    {
        var result = new List<DirectoryOrLevel>();

        foreach (DirectoryOrLevel x in directory.content)
        {
            if (x.type == "content")
            {
                result.Add(x);
            }
            else if (x.type == "directory")
            {
                result = result.Concat(GrabLevels(x)).ToList();
            }
        }

        return result;
    }

    /// <summary>
    /// Parses every cached level into the dictionary and into a list that is written as JSON beside
    /// the cached items. When the cache folder is missing it returns before writing anything or
    /// sending the final callback.
    /// </summary>
    public async Task CreateListOfAllCachedWorkshopLevels(UnityAction<float, int, int> callback)
    {
        var stopwatch = new Stopwatch();
        stopwatch.Start();
        WorkshopDirectory = new DirectoryOrLevel();
        WorkshopDirectory.directoryName = "Workshop";
        var address = FileManager.GetZeepkistPath() + "CachedLevels/steamapps/workshop/content/STEAM_APP_ID";
        globalWorkshopDir = new DirectoryInfo(address);
        if (!Directory.Exists(address))
        {
            Debug.LogError($"Failed to find workshop directory at: {address}");
            return;
        }

        // scan the item folders: their level files, not the thumbnails or the list file
        var files = this.globalWorkshopDir.GetFiles("*", SearchOption.AllDirectories)
            .Where(file => file.Extension == ".json" && !file.Name.Contains("thumbnail") && file.Name != listOfCachedWorkshopLevelsFile).ToArray();
        List<DirectoryOrLevel> allLevels = new();

        int current = 0;
        int total = files.Length;
        // Walks the files from last to first while current counts up from 0, so progress still
        // rises from 0 toward 1.
        for (int i = files.Length - 1; i >= 0; i--)
        {
            var file = files[i];

            // The file's own UID is kept. LevelDictionary.Add below throws when that UID is
            // already present from an official, local or other cached level, which is why the
            // workshop load removes the listed UIDs before it rescans.
            var loadedLevel = LoadLevel(file, false, null);
            loadedLevel.isCachedWorkshopLevel = true;
            // An item's folder is named by its workshop id.
            loadedLevel.workshopDirectory = file.DirectoryName;
            // TryParse leaves WorkshopID at 0 when the folder name is not a number, and such
            // levels are never treated as unsubscribed later.
            ulong.TryParse(file.Directory.Name, out loadedLevel.WorkshopID);
            
            // make dictionary
            LevelDictionary.Add(loadedLevel.LevelUID, loadedLevel);
            var fol = new DirectoryOrLevel(loadedLevel);
                
            fol.directoryName = fol.newSingleContent.levelName;
            
            allLevels.Add(fol);
            // callback
            var progress = (float)current / total;
            callback?.Invoke(progress, current, total);

            current++;
            // Hands control back once per file, unlike the official and local loaders, whose loops
            // never yield.
            await Task.Yield();
        }
        
        var cachedWorkshopLevelsList = new ListOfCachedWorkshopLevels();
        cachedWorkshopLevelsList.levels = allLevels;

        // The list goes to the cache root as indented JSON. It holds the same DirectoryOrLevel
        // entries that LoadWorkshopLevelsAsync later uses as WorkshopDirectory's content.
        var cachedWorkshopLevelsFile = globalWorkshopDir.FullName + "/" + listOfCachedWorkshopLevelsFile;
        string serializedCachedLevels = JsonConvert.SerializeObject(cachedWorkshopLevelsList, Formatting.Indented);
        File.WriteAllText(cachedWorkshopLevelsFile, serializedCachedLevels);
        
        Debug.Log($"Created list of all cached workshop levels.");
        stopwatch.Start();
        // Reports completion with the full count, since the loop's last callback showed total − 1.
        callback?.Invoke(1, total, total);
    }

    /// <summary>
    /// When a sync pass installs or removes anything, this method rescans and calls itself, so it
    /// finishes only on a pass that changes nothing.
    /// </summary>
    public async Task LoadWorkshopLevelsAsync(UnityAction<float, int, int> callback)
    {
        var stopwatch = new Stopwatch();
        stopwatch.Start();
        WorkshopDirectory = new DirectoryOrLevel();
        WorkshopDirectory.directoryName = "Workshop";

        var cachedWorkshopLevelsFile = globalWorkshopDir.FullName + "/" + listOfCachedWorkshopLevelsFile;
        // A missing or empty list file triggers a scan and a second read. If the cache folder is
        // missing, the scan writes nothing and the text stays empty; DeserializeObject returns
        // null for it, and the method ends at the check below.
        var serialized = File.Exists(cachedWorkshopLevelsFile) ? File.ReadAllText(cachedWorkshopLevelsFile) : "";

        if (serialized == "")
        {
            Debug.LogWarning($"Cache for workshop levels not found.");
            await CreateListOfAllCachedWorkshopLevels(callback);

            serialized = File.Exists(cachedWorkshopLevelsFile) ? File.ReadAllText(cachedWorkshopLevelsFile) : "";
        }

        var levelsList = JsonConvert.DeserializeObject<ListOfCachedWorkshopLevels>(serialized);
        if (levelsList == null)
        {
            Debug.LogWarning($"No cached workshop levels to load.");
            return;
        }
        // Deserializing creates new level objects. When the scan has already added these UIDs, the
        // dictionary keeps the scan's objects, and the fields set later in this method land only
        // on WorkshopDirectory's entries.
        WorkshopDirectory.content = levelsList.levels;

        // Builds a new dictionary from the existing entries plus the cached workshop levels that
        // the cache scan has not added yet.
        LevelDictionary = LevelDictionary.Concat(
                levelsList.levels.
                    Select(l => l.newSingleContent)
                    .Where(o => !LevelDictionary.ContainsKey(o.LevelUID))
                    .ToDictionary(o => o.LevelUID)).
            ToDictionary(p => p.Key, p => p.Value);
        
        Debug.Log($"Found {levelsList.levels.Count} workshop levels in cache.");

        stopwatch.Stop();
        Debug.LogWarning($"LoadWorkshopLevelsAsync took {stopwatch.ElapsedMilliseconds} ms");

        stopwatch.Restart();
        // download workshop content
        if (showFastLoadingText)
        {
            // since we don't wait for the download to finish (for speed) it can mess with the player if this is true
            callback(1, levelsList.levels.Count, levelsList.levels.Count);
        }
        else
        {
            #region download workshop content

            // Without the platform, completion is reported, and since the author step below also
            // needs the platform, only the cached levels end up listed.
            if (!SteamManager.Instance.ready)
            {
                callback(1, levelsList.levels.Count, levelsList.levels.Count);
            }
            else
            {
                var items = await SteamManager.Instance.GetSubscribedPublishedItems();
                Debug.Log($"found {items.Length} subscribed items");

                // start parallel download
                List<Task> workshopDownloads = new();
                // Snapshot of the download list before this pass. With 5 entries and two
                // successful downloads the count becomes 7, so installed is 2; failed downloads
                // add nothing.
                var installedBefore = mostRecentGottenItems.Count;
                for (int x = 0; x < items.Length; x++)
                {
                    var publishedItem = items[x];

                    var itemFolder = new DirectoryInfo(globalWorkshopDir.FullName + "/" + publishedItem.Folder);
                    Debug.Log($"checking {itemFolder}");

                    // An item counts as present when a listed level's workshopDirectory equals its
                    // folder path, which the scan took from the level file's folder.
                    var itemIsInSavedWorkshopFiles =
                        levelsList.levels.FirstOrDefault(l =>
                            l.newSingleContent?.workshopDirectory == itemFolder.FullName);
                    // Only an item whose folder is also absent on disk is downloaded; a folder
                    // that exists but produced no listed level is just logged.
                    if (itemIsInSavedWorkshopFiles == null)
                    {
                        Debug.LogError($"didn't find {itemFolder.Name} item in serialized content, re-download it");
                        if (!itemFolder.Exists)
                            workshopDownloads.Add(DownloadWorkshopItem(publishedItem.Id, itemFolder));
                    }
                    else
                    {
                        Debug.Log($"verified item {itemFolder.Name} exists in serialized content");
                    }
                }

                // The downloads were started without awaiting inside the loop, so they run
                // together, and all of them are finished past this line.
                await Task.WhenAll(workshopDownloads);
                // Computed before any removal, since RemoveWorkshopItem also takes entries out of
                // the download list and would lower the count.
                var installed = mostRecentGottenItems.Count - installedBefore;

                // Items no longer subscribed to are taken out of the cache.
                var unsubscribed = levelsList.levels.Where(l => l.newSingleContent.WorkshopID != 0 &&
                    items.All(i => i.Id != l.newSingleContent.WorkshopID)).ToList();
                // Its own folder is the platform's; its cache folder goes by its id.
                foreach (var level in unsubscribed)
                    RemoveWorkshopItem(new ExtendedItem { itemID = level.newSingleContent.WorkshopID, directory = (await Steamworks.SteamUGC.QueryFileAsync(level.newSingleContent.WorkshopID))?.Directory });

                stopwatch.Stop();

                Debug.LogWarning($"redownloading all subscribed workshop levels took {stopwatch.ElapsedMilliseconds}ms");

                // What was installed or taken out is listed anew.
                if (installed > 0 || unsubscribed.Count > 0)
                {
                    // The rescan Adds every cached level again, and Add throws on an existing UID,
                    // so the listed UIDs are removed first. The recursive call then runs the whole
                    // sync once more, and returning skips this pass's author step, which that call
                    // performs.
                    foreach (var level in levelsList.levels)
                        LevelDictionary.Remove(level.newSingleContent.LevelUID);
                    await CreateListOfAllCachedWorkshopLevels(callback);
                    await LoadWorkshopLevelsAsync(callback);
                    return;
                }
            }

            #endregion
        }
        
        // make directory structure in garage
        if (SteamManager.Instance.ready)
        {
            // create directories (up to 1s from 350ms)
            foreach (var workshopLevel in levelsList.levels)
            {
                // The cached level is joined to its workshop item, whose owner is the level's author.
                var workshopItem = await Steamworks.SteamUGC.QueryFileAsync(workshopLevel.newSingleContent.WorkshopID);
                // The item is queried once per level, one after another. A null result leaves
                // SteamID at 0, and the level is skipped below.
                workshopLevel.newSingleContent.baseDataHolder = new WorkshopLevelDataHolder { item = workshopItem };
                workshopLevel.newSingleContent.SteamID = workshopItem?.Owner.Id.Value ?? 0;

                // FirstOrDefault on a missing key gives a default pair whose Value is null, and
                // that null is what creates the folder below.
                var author =
                    AuthorDirectories.FirstOrDefault(a => a.Key == workshopLevel.newSingleContent.SteamID)
                        .Value;

                var accessToData = ((WorkshopLevelDataHolder)workshopLevel.newSingleContent.baseDataHolder);
                if (accessToData?.item == null)
                {
                    Debug.LogError($"{workshopLevel.newSingleContent.LevelName}... don't see item. skipping.");
                    continue;
                }
                
                // Each level becomes a folder named "Title - Owner (Id)", and the same text serves
                // as its splitID.
                var directory = new DirectoryOrLevel();
                directory.directoryName = accessToData.item?.Title + " - " + accessToData.item?.Owner.Name +
                                          " (" + accessToData.item?.Id.Value + ")";
                directory.splitID = directory.directoryName;

                // The author's folder is made with the author's first level, under the workshop's authors.
                if (author == null)
                {
                    author = new DirectoryOrLevel { directoryName = accessToData.item?.Owner.Name, parent = WorkshopAuthorDirectory };
                    AuthorDirectories.Add(workshopLevel.newSingleContent.SteamID, author);
                    WorkshopAuthorDirectory.content.Add(author);
                }

                // Author folders persist across loads, so this splitID check is what keeps a
                // reload from adding the same level twice.
                if (author.content.Any(l => l.splitID == directory.splitID) == false)
                    author.content.Add(directory);
            }
        }

        stopwatch.Stop();
        Debug.LogWarning("making Directory structure in garage took " + stopwatch.ElapsedMilliseconds + "ms");
        Debug.LogError($"Finished loading all workshop levels from cache.");
    }

    /// <summary>
    /// Deletes the single file at workshopDirectory, not a folder, then clears the field to an
    /// empty string whether or not a file was there. A null item is logged and ignored.
    /// </summary>
    public void RemoveSingleWorkshopItem(ExtendedItem item)
    {
        if (item == null)
        {
            Debug.Log("null item! skipping");
            return;
        }
        
        if (File.Exists(item.workshopDirectory))
            File.Delete(item.workshopDirectory);
        else
            Debug.Log("no such file at " + item.workshopDirectory + ". skipping");

        item.workshopDirectory = "";
    }
    
    /// <summary>
    /// Deletes two folders with everything inside them: the one in workshopDirectory, when it is
    /// set and exists, and the cache folder named by the item's SteamID under the cache root. It
    /// also drops the first download-list entry with the same SteamID.
    /// </summary>
    public void RemoveWorkshopItem(ExtendedItem item)
    {
       
        if (item == null)
        {
            Debug.Log("null item! skipping");
            return;
        }

        if (item.workshopDirectory == null)
        {
            Debug.Log("item missing dir; skippingg");
        }
        else if (Directory.Exists(item.workshopDirectory))
        {
            Debug.Log("deleted dir " + item.workshopDirectory + " (workshop content)");
            
            Directory.Delete(item.workshopDirectory, true);
        }
        else
        {
            Debug.Log("couldn't find dir " + item.workshopDirectory + ". skipping");
        }
        
        // delete from CachedLevels/steamapps/workshop/content/STEAM_APP_ID/*x*
        
        DirectoryInfo globalWorkshopContent = new DirectoryInfo(FileManager.GetZeepkistPath() + "CachedLevels/steamapps/workshop/content/STEAM_APP_ID");
        
        var list = globalWorkshopContent.GetDirectories();
        // The cache folder path is the root plus the decimal SteamID, so 123 gives root/123.
        var workshopidString = item.SteamID.ToString();

        // Only the first matching entry is removed, so other entries for the same SteamID stay.
        var entryForIdRemoval = mostRecentGottenItems.FirstOrDefault(i => i.SteamID == item.SteamID);
        
        if (entryForIdRemoval != null)
            mostRecentGottenItems.Remove(entryForIdRemoval);
        
        var path = globalWorkshopContent.FullName + "/" + workshopidString;
        // if this doesn't exist then my implementation of getting files for downloaded 
        // workshop stuff is broken and not downloaded properly. nice.

        if (Directory.Exists(path))
        {
            Debug.Log($"Deleted dir {path}");
            Directory.Delete(path, true);
        }
        else
        {
            Debug.Log($"could not delete {path}");
        }
    }

    /// <summary>
    /// Removes what is stored for a level, through the workshop item its folder and SteamID name.
    /// </summary>
    public void RemoveWorkshopItem(LevelScriptableObject level)
    {
        RemoveWorkshopItem(new ExtendedItem { itemID = level.SteamID, directory = level.workshopDirectory });
    }

    /// <summary>
    /// Installs a subscribed item into its cache folder: the platform downloads it and its files
    /// are copied there.
    /// </summary>
    public async Task DownloadWorkshopItem(ulong id, DirectoryInfo itemFolder)
    {
        var item = await Steamworks.SteamUGC.QueryFileAsync(id);
        // A failed query or download is logged and returns without touching the download list, so
        // it is not counted as installed.
        if (item == null || !await item.Value.DownloadAsync())
        {
            Debug.LogError($"Failed to download workshop item {id}");
            return;
        }

        itemFolder.Create();
        // Only top-level files are copied, overwriting any already in the folder; subfolders of
        // the downloaded item are not copied.
        foreach (var file in Directory.GetFiles(item.Value.Directory))
            File.Copy(file, Path.Combine(itemFolder.FullName, Path.GetFileName(file)), true);
        AddWorkshopItem(new ExtendedItem { itemID = id, directory = itemFolder.FullName, name = item.Value.Title });
    }

    public void AddWorkshopItem(ExtendedItem item)
    {
        mostRecentGottenItems.Add(item);
    }

    /// <summary>
    /// Sorts newest first by Date, and OrderByDescending keeps entries with equal dates in their
    /// previous order.
    /// </summary>
    public void SortWorkshopLevels()
    {
        // sort
        WorkshopDirectory.content = WorkshopDirectory.content.OrderByDescending(c => c.Date).ToList();
        WorkshopAuthorDirectory.content = WorkshopAuthorDirectory.content.OrderByDescending(c => c.Date).ToList();
    }

    /// <summary>
    /// With overrideUID null, the UID comes from the file's level_uid segment or, failing that,
    /// from CreateLevelUID. A non-null override must have exactly 7 characters or a popup is shown
    /// and an exception thrown. When an override is used it wins, and the file's UID goes to
    /// psuedoUID.
    /// </summary>
    public LevelScriptableObject LoadLevel(FileInfo file, bool censorBadWords, string overrideUID)
    {
        string uid = "";

        if (overrideUID != null)
        {
            if (overrideUID.Length != 7)
            {
                Debug.LogError($"UID length {overrideUID.Length}");
                string error = $"Overridden UID length is not 7 (it's {overrideUID.Length})";
                Debug.LogError(error);
                
                Singleton.Instance.popupHandler.CreateOk("UID Error (read)",
                    $"This level has an uid with length {overrideUID.Length}, " + "or it's blank entirely. This needs to be 7 to load right. before continuing, " +
                    $"please resave and reupload this level.\n" +
                    $"\n" +
                    $"Type: Local Level (not actually local, but loaded from cache)\n" +
                    $"File: {file.Name}", false);
                
                throw new System.Exception(error);
            }

            uid = overrideUID;
        }
        
        string raw = FileManager.UsefulRead(file.FullName);
        
        string name = file.Name;
        
        LevelScriptableObject levelScriptableObject = new LevelScriptableObject();
        // Each '$' segment is tested against the keys in order, so a segment containing two keys
        // counts only as the first. A key that appears twice keeps its last value.
        string[] valueArr = raw.Split(new[] { "$" }, StringSplitOptions.None);
        List<string> blockstringlist = new();
        string author = "Unknown Creator";
        for (int i = 0; i < valueArr.Length; i++)
        {
            if (valueArr[i].Contains("author:"))
            {
                // Drops the first 7 characters, the length of "author:", so "author:X" gives "X".
                // The other keys drop 10, 13, 9 and 10 characters, their own lengths.
                author = valueArr[i].Remove(0, 7);
            }
            else if (valueArr[i].Contains("real_time:"))
            {
                // Only the exact text True counts as true; anything else, such as true, gives
                // false.
                levelScriptableObject.realTime = valueArr[i].Remove(0, 10) == "True";
            }
            else if (valueArr[i].Contains("is_timetrial:"))
            {
                levelScriptableObject.isTimetrial = valueArr[i].Remove(0, 13) == "True";
            }
            else if (valueArr[i].Contains("is_lobby:"))
            {
                levelScriptableObject.isLobby = valueArr[i].Remove(0, 9) == "True";
            }
            else if (valueArr[i].Contains("level_uid:"))
            {
                if (overrideUID == null || overrideUID == "")
                    uid = valueArr[i].Remove(0, 10);
                else
                    levelScriptableObject.psuedoUID = valueArr[i].Remove(0, 10);
            }
            else if (valueArr[i].Contains("BaseBlock"))
            {
                // The BaseBlock segment is split into lines, and if several segments match, the
                // last one wins.
                blockstringlist = valueArr[i].Split(new[] { "\n" }, StringSplitOptions.None).ToList();
            }
        }
        // The name starts as the file name with its extension and is passed through
        // RemoveIllegalCharacters.
        name = FileManager.RemoveIllegalCharacters(name);

        levelScriptableObject.levelName = name;
        levelScriptableObject.author = author;

        // Censoring replaces the stored name and author, so the uncensored text is not kept on the
        // level.
        if (censorBadWords)
        {
            levelScriptableObject.levelName = Singleton.Instance.audioStuff.CensorBadWords(levelScriptableObject.levelName);
            levelScriptableObject.author = Singleton.Instance.audioStuff.CensorBadWords(levelScriptableObject.author);
        }

        levelScriptableObject.valueArr = valueArr;
        levelScriptableObject.blockStringArr = blockstringlist.ToArray();
        // The block segment's lines are the lines that the race reads.
        levelScriptableObject.LevelData = levelScriptableObject.blockStringArr;

        levelScriptableObject.loadedFromFile = true;
        
        // With no level_uid segment and no override, a new UID is made.
        if (uid == "")
            uid = FileManager.CreateLevelUID();

        levelScriptableObject.LevelUID = uid;
        levelScriptableObject.fromFilename = file.Name;
        
        levelScriptableObject.fileLastEdited = file.LastWriteTime;
        levelScriptableObject.systemFileInfo = file;
        
        return levelScriptableObject;
    }
    
    /// <summary>
    /// Parses in-memory lines the same way, but takes the name as given without sanitizing, marks
    /// the level as not loaded from a file and leaves it without file info.
    /// </summary>
    public LevelScriptableObject LoadLevel(string name, string[] lines, bool censorBadWords, string overrideUID)
    {
        string uid = "";

        if (overrideUID != null)
        {
            if (overrideUID.Length != 7)
            {
                Debug.LogError($"UID length {overrideUID.Length}");
                string error = $"Overridden UID length is not 7 (it's {overrideUID.Length})";
                Debug.LogError(error);
                
                Singleton.Instance.popupHandler.CreateOk("UID Error (read)",
                    $"This level has an uid with length {overrideUID.Length}, " + "or it's blank entirely. This needs to be 7 to load right. before continuing, " +
                    $"please resave and reupload this level.\n" +
                    $"\n", false);
                
                throw new System.Exception(error);
            }

            uid = overrideUID;
        }
        
        string raw = FileManager.UsefulRead(lines);

        LevelScriptableObject levelScriptableObject = new LevelScriptableObject();
        string[] valueArr = raw.Split(new[] { "$" }, StringSplitOptions.None);
        List<string> blockstringlist = new();
        string author = "Unknown Creator";
        for (int i = 0; i < valueArr.Length; i++)
        {
            if (valueArr[i].Contains("author:"))
            {
                author = valueArr[i].Remove(0, 7);
            }
            else if (valueArr[i].Contains("real_time:"))
            {
                levelScriptableObject.realTime = valueArr[i].Remove(0, 10) == "True";
            }
            else if (valueArr[i].Contains("is_timetrial:"))
            {
                levelScriptableObject.isTimetrial = valueArr[i].Remove(0, 13) == "True";
            }
            else if (valueArr[i].Contains("is_lobby:"))
            {
                levelScriptableObject.isLobby = valueArr[i].Remove(0, 9) == "True";
            }
            else if (valueArr[i].Contains("level_uid:"))
            {
                if (overrideUID == null || overrideUID == "")
                    uid = valueArr[i].Remove(0, 10);
                else
                    levelScriptableObject.psuedoUID = valueArr[i].Remove(0, 10);
            }
            else if (valueArr[i].Contains("BaseBlock"))
            {
                blockstringlist = valueArr[i].Split(new[] { "\n" }, StringSplitOptions.None).ToList();
            }
        }
        

        levelScriptableObject.levelName = name;
        levelScriptableObject.author = author;

        if (censorBadWords)
        {
            levelScriptableObject.levelName = Singleton.Instance.audioStuff.CensorBadWords(levelScriptableObject.levelName);
            levelScriptableObject.author = Singleton.Instance.audioStuff.CensorBadWords(levelScriptableObject.author);
        }

        levelScriptableObject.valueArr = valueArr;
        levelScriptableObject.blockStringArr = blockstringlist.ToArray();

        levelScriptableObject.loadedFromFile = false;

        if (uid == "")
            uid = FileManager.CreateLevelUID();

        levelScriptableObject.LevelUID = uid;
        levelScriptableObject.fromFilename = null;
        
        // fileLastEdited ends up as the Unix epoch, since zero seconds are added to it.
        DateTime dateTime = DateTime.UnixEpoch;
        dateTime = dateTime.AddSeconds(Convert.ToDouble("0.0"));
        levelScriptableObject.fileLastEdited = dateTime;

        levelScriptableObject.systemFileInfo = null;
        
        return levelScriptableObject;
        
    }
    #endregion

    #region class defs

    public class FoundLevels
    {
        public string foundUID;
        public FileInfo path;
        public DirectoryInfo parentItem;
    }

    #endregion
}
