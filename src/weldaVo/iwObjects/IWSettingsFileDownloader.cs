/*
 * Downloader contract that fetches a settings file into a given staging folder.
 */
namespace weldaVo.iwObjects
{
	public interface IWSettingsFileDownloader
	{
		string ConfigurationFullName { get; }

		void DownloadSettingFile(string stagingFolderPath);
	}
}
