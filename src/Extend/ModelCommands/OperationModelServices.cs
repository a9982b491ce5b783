/*
 * Finds a local file for a model request by trying four sources in order: a cloud cache copy, a
 * STEP or STP model saved under the request key, an existing key.STEP file with a cache record,
 * and finally a zip in the DownLoadModelToZip folder or a fresh download. Downloads go to
 * DownLoadModelToZip, are copied under a unique name into UnPackZip, and are then compressed with
 * a password built from merchant id, model name and OSS id. A successful compression creates the
 * cache record that later calls use to choose extraction over downloading. The download and save
 * paths pass through CombineInFolder, which throws if a name would leave its folder.
 */
using sw_fa_prod_selector_online.BLL.Builder;
using sw_fa_prod_selector_online.Common.Extend;
using sw_fa_prod_selector_online.Model.Builder;
using sw_fa_prod_selector_online.Model.Enumable;
using sw_fa_prod_selector_online.UI.Extend.ModelServices.Models;
using System;
using System.IO;
using System.Threading.Tasks;

namespace sw_fa_prod_selector_online.UI.Extend.ModelCommands
{
    public class OperationModelServices
    {
        public static OperationModelServices Default
        {
            // Each read returns a new instance with its own helpers; callers share only the files
            // on disk and the cache records.
            get
            {
                return new OperationModelServices();
            }
        }

        private readonly BuModelCacheBLL _buModelCacheBLL = new BuModelCacheBLL();

        private readonly ProgramPathHelper _programPathHelper = new ProgramPathHelper();

        /// <summary>
        /// Returns at the first step that yields a file. The first two steps and TryGetValue return
        /// Builder true, files reached by extraction or download return Builder false, and null
        /// comes back when no step produced an existing file.
        /// </summary>
        public async Task<LocalModelFile> GetModel(string merchantId, string modelRequestKey, string requestCacheFilePath, string requestType, string ossUrl, string ossId, string modelName)
        {
            LocalModelFile model;
            //优先查找云端缓存文件
            if (!string.IsNullOrWhiteSpace(requestCacheFilePath))
            {
                //有缓存直接返回
                string path = await DownLoadCacheSTEP(modelRequestKey, requestCacheFilePath, requestType);
                if (!string.IsNullOrWhiteSpace(path))
                {
                    return new LocalModelFile(modelRequestKey, path, true);
                }
            }

            //查找模型库  如果找到转存放入本地系统而不上传oss
            if (Path.GetExtension(modelName).ToUpper() == ".STEP" || Path.GetExtension(modelName).ToUpper() == ".STP")
            {
                // Entered only when the model name ends in .STEP or .STP in any letter case,
                // because the extension is upper-cased first; an empty result moves on to the key
                // lookup.
                string stepPath = await DownLoadSTEP(merchantId, modelName, ossUrl, ossId, modelRequestKey);
                if (!string.IsNullOrWhiteSpace(stepPath))
                {
                    return new LocalModelFile(modelRequestKey, stepPath, true);
                }
            }

            // TryGetValue looks for the key's STEP file, "key.STEP", in the STEP folder.
            if (!this.TryGetValue(modelRequestKey, out model))
            {
                //本地是否有转出的 数据
                BuModelCache modelCache = this._buModelCacheBLL.GetByOssId(ossId);
                // A record for this OSS id is the one Compress creates after a successful
                // compression, so the zip is tried before downloading again.
                if (modelCache != null)
                {
                    //找有没有ossID zip
                    string ossZipPath = Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.DownLoadModelToZip.ToString(), (ossId + ".zip"));
                    if (File.Exists(ossZipPath))
                    {

                        // Extract returns an empty string on failure, which File.Exists rejects,
                        // so a bad zip yields null rather than an exception.
                        string newPath = this.Extract(merchantId, modelName, ossId, ossZipPath);
                        if (File.Exists(newPath))
                        {

                            model = new LocalModelFile(modelRequestKey, newPath, false);
                        }
                        else
                        {
                            model = null;
                        }
                    }
                    else
                    {
                        string newPath = await DownloadAsync(merchantId, ossId, ossUrl, modelName, modelRequestKey);
                        if (File.Exists(newPath))
                        {
                            model = new LocalModelFile(modelRequestKey, newPath, false);
                        }
                        else
                        {
                            model = null;
                        }
                        // Reached when a record exists but its zip is gone; the record read before
                        // the download is deleted by its Id.
                        this._buModelCacheBLL.Delete(modelCache.Id);
                    }
                }
                else
                {
                    string newPath = await DownloadAsync(merchantId, ossId, ossUrl, modelName, modelRequestKey);

                    if (File.Exists(newPath))
                    {

                        model = new LocalModelFile(modelRequestKey, newPath, false);
                    }
                    else
                    {
                        model = null;
                    }

                }
            }
            return model;
        }


        /// <summary>
        /// Saves to BuSTEPModel as the key plus the request type; for example, key "abc" with type
        /// "STEP" gives "abc.STEP", the name TryGetValue checks. An existing file there is returned
        /// without downloading, and an empty result means the download left no file.
        /// </summary>
        public async Task<string> DownLoadCacheSTEP(string modelRequestKey, string requestCacheFilePath, string requestType)
        {

            string downLoadToPath = CombineInFolder(Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.BuSTEPModel.ToString()), modelRequestKey + "." + requestType);
            if (!string.IsNullOrWhiteSpace(requestCacheFilePath))
            {
                if (File.Exists(downLoadToPath))
                {
                    return downLoadToPath;
                }
                await APIHelper.DownLoadModelAsync(requestCacheFilePath, downLoadToPath);
            }
            if (File.Exists(downLoadToPath))
            {
                return downLoadToPath;
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// With a cache record but no zip, a failed extract or copy, or a download that left no
        /// file, this returns empty, and GetModel falls through to the other lookups.
        /// </summary>
        public async Task<string> DownLoadSTEP(string merchantId, string modelName, string ossUrl, string ossId, string modelRequestKey)
        {
            // With a record, only the zip is used and nothing is downloaded; without one, the
            // model is downloaded, which also compresses it and may create the record for next
            // time.
            if (this._buModelCacheBLL.GetByOssId(ossId) != null)
            {
                //本地是否有转出的 数据
                string ossZipPath = Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.DownLoadModelToZip.ToString(), (ossId + ".zip"));
                if (File.Exists(ossZipPath))
                {

                    string stepPath = Extract(merchantId, modelName, ossId, ossZipPath);
                    if (File.Exists(stepPath))
                    {
                        try
                        {
                            // GetExtension includes the dot, so the file is named like "key.STEP",
                            // the name TryGetValue looks for.
                            string stepSavePath = CombineInFolder(Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.BuSTEPModel.ToString()), modelRequestKey + Path.GetExtension(modelName));
                            Directory.CreateDirectory(Path.GetDirectoryName(stepSavePath));
                            // Overwrites any earlier copy for the same key, so the latest
                            // extracted model wins.
                            File.Copy(stepPath, stepSavePath, true);
                            return stepSavePath;
                        }
                        catch (Exception ex)
                        {
                            LogHelper.WriteLog(this.GetType().Name, "驱动模型错误：复制模型错误1", ex, LogType.ErrorLog);
                        }

                    }
                }
            }
            else
            {
                string path = await DownloadAsync(merchantId, ossId, ossUrl, modelName, modelRequestKey);
                // A download that produced no file falls through to the empty answer below.
                if (File.Exists(path))
                {
                    // DownloadAsync returns the UnPackZip copy, and this second copy into
                    // BuSTEPModel gives it the request-key name.
                    string savePath = CombineInFolder(Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.BuSTEPModel.ToString()), modelRequestKey + Path.GetExtension(modelName));
                    Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                    File.Copy(path, savePath, true);
                    return savePath;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Both conditions are needed: a cache record for the request key, which Compress creates
        /// with that key, and the key.STEP file itself; a record without the file counts as a miss.
        /// </summary>
        public bool TryGetValue(string modelRequestKey, out LocalModelFile modelFile)
        {
            if (this._buModelCacheBLL.Get(modelRequestKey) != null)
            {
                string filePath = Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.BuSTEPModel.ToString(), modelRequestKey + ".STEP");
                if (File.Exists(filePath))
                {
                    modelFile = new LocalModelFile(modelRequestKey, filePath, true);
                    return true;
                }
            }
            modelFile = null;
            return false;
        }

        public async Task<string> DownloadAsync(string merchantId, string ossId, string ossUrl, string modelName, string requestKey)
        {

            // Downloads into DownLoadModelToZip\ossId\modelName; an OSS id or model name that
            // resolves outside that folder makes CombineInFolder throw before anything is fetched.
            string downLoadToPath = CombineInFolder(Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.DownLoadModelToZip.ToString()), ossId, modelName);

            await APIHelper.DownLoadModelAsync(ossUrl, downLoadToPath);
            // The returned path is the UnPackZip copy, not the download; compression then works on
            // the original download in its OSS-id folder.
            string newPath = this.ReNameModel(downLoadToPath, Path.Combine(this._programPathHelper.GetProgramPath(), ModelFloderType.UnPackZip.ToString()), modelName);
            this.Compress(merchantId, modelName, ossId, downLoadToPath, requestKey);
            return newPath;
        }

        public string ReNameModel(string fromPath, string toDir, string fileName)
        {
            DateTime copyTime = DateTime.Now.ToUniversalTime();
            // Seconds since the Unix epoch: 621355968000000000 ticks is 1970-01-01. For example
            // 1,700,000,000 gives "M1700000000_" and a new Guid, which keeps two copies made
            // within the same second apart.
            string copyName = "M" + ((copyTime.Ticks - 621355968000000000) / TimeSpan.TicksPerSecond).ToString() + "_" + Guid.NewGuid().ToString("N");

            // The file goes in a folder of the same unique name, for example
            // UnPackZip\M1700000000_<guid>\M1700000000_<guid>.stp for a .stp model.
            string newPath = toDir + "\\" + copyName + "\\" + copyName + Path.GetExtension(fileName);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(newPath));
                File.Copy(fromPath, newPath, true);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "ReNameModel：复制模型错误1", ex, LogType.ErrorLog);
            }
            // Returned even if the copy failed and was only logged, so callers check File.Exists
            // on it.
            return newPath;
        }

        /// <summary>
        /// Extract derives the password the same way, from a fixed prefix plus merchant id, model
        /// name and OSS id, so both must change together. The cache record is created only when
        /// compression reports success; any exception is logged and swallowed, leaving no record.
        /// </summary>
        private void Compress(string merchantId, string modelName, string ossId, string downLoadToPath, string requestKey)
        {
            try
            {

                string pwd = CommonHelper.GetMD5("dalrivan" + merchantId + modelName + ossId);
                bool res = FileHelper.CompressionFile(downLoadToPath, Path.GetDirectoryName(downLoadToPath), pwd);
                if (res)
                {
                    this._buModelCacheBLL.Create(modelName, ossId, string.Empty, requestKey);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "Compress：模型压缩失败", ex, LogType.ErrorLog);
            }
        }

        private static string CombineInFolder(string folder, params string[] names)
        {
            // The root ends in exactly one separator, so a sibling folder such as ZipOther does
            // not pass a prefix test against Zip.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string[] parts = new string[names.Length + 1];
            parts[0] = folder;
            Array.Copy(names, 0, parts, 1, names.Length);
            string path = Path.Combine(parts);
            // Path.Combine drops earlier parts when a name is rooted, and GetFullPath resolves
            // "..", so names such as "..", "x" or "C:\x" fail this check and throw.
            if (!Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Path is outside of the model folder.", nameof(names));
            }
            return path;
        }

        /// <summary>
        /// Returns the extracted file's path from FileHelper.ExtractZip, or empty when it throws;
        /// the password must match the one Compress used.
        /// </summary>
        private string Extract(string merchantId, string modelName, string ossId, string zipPath)
        {
            string newPath = string.Empty;
            try
            {
                string pwd = CommonHelper.GetMD5("dalrivan" + merchantId + modelName + ossId);
                newPath = FileHelper.ExtractZip(zipPath, modelName, pwd);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(this.GetType().Name, "Extract：模型解压失败", ex, LogType.ErrorLog);
            }
            return newPath;
        }


    }
}
