/*
 * Groups typed accessors for client settings that come from two stores. One is the server options,
 * read through WOptionsManager from WServerMgr's Options by section, key and default. The other is
 * values under Software\weldaVo\Work\10.0\Client, read and written through RegistryHandler. Each
 * nested static class covers one area. No getter keeps a value of its own, so each read goes back
 * to its store. Dates are stored as strings through WRestJsonConvert, and URIs as absolute
 * strings, where empty text stands for null.
 */
using Microsoft.Win32;
using System;
using System.Threading.Tasks;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;

namespace weldaVo.iwObjects
{
	public static class WOptionsSettings
	{
		public static class Footer
		{
			public static string FontName => WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, "footer", "FontName", "");

			/// <summary>
			/// -1 is the default passed for a missing FontSize option, so treat it as unset.
			/// </summary>
			public static int FontSize => WOptionsManager.GetOptionValueAsInt(WServerMgr.Instance.Options, "footer", "FontSize", -1);

			public static string Alignment => WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, "footer", "Alignment", "");
		}

		public static class OleLinking
		{
			public static bool FeatureEnabledOnDrive => WRestAgency.DriveAgent.IsIntegratedOleLinkingFeatureSupported;

			public static async Task<bool> FeatureEnabledOnDriveAsync()
			{
				return await WRestAgency.DriveAgent.IsIntegratedOleLinkingFeatureSupportedAsync();
			}

			/// <summary>
			/// True only when the option is on and the drive agent reports support; the &amp;&amp;
			/// skips the drive agent query when the option is off. OptionEnabled reads the option
			/// alone.
			/// </summary>
			public static bool FeatureEnabled => WOptionsManager.GetOptionValueAsBoolean(WServerMgr.InstanceEx.Options, "integration", "weldaVoOleLinking", defaultValue: false) && FeatureEnabledOnDrive;

			public static bool OptionEnabled => WOptionsManager.GetOptionValueAsBoolean(WServerMgr.InstanceEx.Options, "integration", "weldaVoOleLinking", defaultValue: false);

			public static bool AskBeforeConvertClassLinks
			{
				get
				{
					object dWORDValue = RegistryHandler.GetDWORDValue("Software\\weldaVo\\Work\\10.0\\Client\\Office\\", "AskBeforeConvertClassLinks", 1);
					// The & makes this true only when the value converts to a boolean and that
					// boolean is true; a failed conversion gives false. The default of 1 is passed
					// for an absent value.
					return dWORDValue.ToBoolean(out var result) & result;
				}
				set
				{
					RegistryHandler.SetDWORDValue("Software\\weldaVo\\Work\\10.0\\Client\\Office\\", "AskBeforeConvertClassLinks", value ? 1 : 0);
				}
			}
		}

		public static class Outlook
		{
			public static int MaxOutgoingAttachmentSizeInMB
			{
				get
				{
					// Parses the option text: "25" gives 25, while empty or non-integer text such
					// as "25MB" gives -1.
					if (!int.TryParse(WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, "Outlook", "MaxOutgoingAttachmentSizeInMB", ""), out var result))
					{
						return -1;
					}
					return result;
				}
			}
		}

		public static class Accessibility
		{
			public static bool Enhanced => WOptionsManager.GetOptionValueAsBoolean(WServerMgr.InstanceEx.Options, "common", "weldaVoEnhancedAccessibility", defaultValue: false);
		}

		public static class WebView2
		{
			public static bool ResetCacheFolderOnStartup
			{
				get
				{
					// The server option wins when its text converts to a boolean. If it does not
					// (the default passed is empty), the registry DWORD is read with a default of
					// 0.
					if (!WOptionsManager.GetOptionValue(WServerMgr.Instance.Options, "common", "iwResetWebView2CacheFolderOnStartup", "").ToBoolean(out var result))
					{
						object dWORDValue = RegistryHandler.GetDWORDValue("Software\\weldaVo\\Work\\10.0\\Client\\Office\\", "ResetWebView2CacheFolderOnStartup", 0);
						dWORDValue.ToBoolean(out result);
					}
					return result;
				}
			}

			public static string WebView2ExecutableFolder
			{
				get
				{
					// Reads first through the overload without a hive argument and queries
					// LocalMachine only when that gives null or empty, so a value there overrides
					// the machine-wide one.
					string stringValue = RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\", "WebView2ExecutableFolder", "");
					if (string.IsNullOrEmpty(stringValue))
					{
						stringValue = RegistryHandler.GetStringValue(RegistryHive.LocalMachine, "Software\\weldaVo\\Work\\10.0\\Client\\", "WebView2ExecutableFolder", "");
					}
					return stringValue;
				}
			}
		}

		public static class Installer
		{
			public static DateTime LastInstallTime
			{
				get
				{
					return WRestJsonConvert.DeserializeDateTime(RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Installer\\", "LastInstallTime", ""));
				}
				set
				{
					RegistryHandler.SetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Installer\\", "LastInstallTime", WRestJsonConvert.SerializeDateTime(value));
				}
			}

			public static Uri WhatIsNew
			{
				get
				{
					string stringValue = RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Installer\\", "WhatIsNew", "");
					// Returns null instead of throwing when the stored text is empty or not a
					// well-formed absolute URI, such as a relative path.
					if (string.IsNullOrEmpty(stringValue) || !Uri.IsWellFormedUriString(stringValue, UriKind.Absolute))
					{
						return null;
					}
					return new Uri(stringValue, UriKind.Absolute);
				}
				set
				{
					// Null is allowed and stored as empty text, which the getter reads back as
					// null; a relative or malformed URI throws ArgumentException and is not
					// stored.
					if (value != null && (!value.IsAbsoluteUri || !value.IsWellFormedOriginalString()))
					{
						throw new ArgumentException("bad formed Uri value", "value");
					}
					RegistryHandler.SetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Installer\\", "WhatIsNew", (value == null) ? "" : value.AbsoluteUri);
				}
			}
		}

		public static class AutoUpdate
		{
			public static bool ChannelSelectionEnabled
			{
				get
				{
					bool result = true;
					// The default is "Y". Only a value that converts to false turns selection off,
					// so unparseable text leaves it enabled.
					if (WOptionsManager.GetOptionValue(WServerMgr.InstanceEx.Options, "workagent", "EnableAutoUpdateChannelSelection", "Y").ToBoolean(out var result2) && !result2)
					{
						result = false;
					}
					return result;
				}
			}

			public static Uri BeamerWhatIsNew
			{
				get
				{
					string stringValue = RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "BeamerWhatIsNew", "");
					if (string.IsNullOrEmpty(stringValue) || !Uri.IsWellFormedUriString(stringValue, UriKind.Absolute))
					{
						return null;
					}
					return new Uri(stringValue, UriKind.Absolute);
				}
				set
				{
					if (value != null && (!value.IsAbsoluteUri || !value.IsWellFormedOriginalString()))
					{
						throw new ArgumentException("bad formed Uri value", "value");
					}
					RegistryHandler.SetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "BeamerWhatIsNew", (value == null) ? "" : value.AbsoluteUri);
				}
			}

			public static DateTime BeamerWhatIsNewCachedTime
			{
				get
				{
					return WRestJsonConvert.DeserializeDateTime(RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "BeamerWhatIsNewCachedTime", ""));
				}
				set
				{
					RegistryHandler.SetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "BeamerWhatIsNewCachedTime", WRestJsonConvert.SerializeDateTime(value));
				}
			}

			public static double? UpdateCountdownInDays
			{
				get
				{
					double? result = null;
					// Empty or non-numeric text gives null and "2.5" gives 2.5; double.TryParse
					// reads it under the current culture.
					string optionValue = WOptionsManager.GetOptionValue(WServerMgr.InstanceEx.Options, "workagent", "UpdateCountdownInDays", "");
					if (!string.IsNullOrEmpty(optionValue) && double.TryParse(optionValue, out var result2))
					{
						result = result2;
					}
					return result;
				}
			}

			public static DateTime CachedUpdateDueDate
			{
				get
				{
					return WRestJsonConvert.DeserializeDateTime(RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "CachedUpdateDueDate", ""));
				}
				set
				{
					RegistryHandler.SetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "CachedUpdateDueDate", WRestJsonConvert.SerializeDateTime(value));
				}
			}

			public static void RemoveCachedUpdateDueDate()
			{
				// Deleting the value makes the next CachedUpdateDueDate read see the empty
				// default.
				RegistryHandler.DeleteStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Agent\\", "CachedUpdateDueDate");
			}

			public static bool HideAutoUpdateOptionEnabled()
			{
				// Walks the option tree by hand and returns false when the options, the workagent
				// section or the HideAgentAutoUpdateMenu key are absent or empty.
				bool result = false;
				IWOptions options = WServerMgr.Instance.Options;
				if (options != null && options.Count > 0)
				{
					IWOption iWOption = options.ItemByName("workagent");
					if (iWOption != null)
					{
						IWOptionKeys optionNameValueCollection = iWOption.OptionNameValueCollection;
						if (optionNameValueCollection != null && optionNameValueCollection.Count > 0)
						{
							IWContextItem iWContextItem = optionNameValueCollection.ItemByName("HideAgentAutoUpdateMenu");
							if (iWContextItem != null)
							{
								// A non-string value is turned into text with ToString, so a boxed
								// bool true becomes "True" and matches below.
								string str = iWContextItem.Object as string;
								if (str == null)
								{
									str = iWContextItem.Object.ToString();
								}
								// Accepts Y or true in any case, or exactly 1; anything else, such
								// as N, yes or 0, gives false.
								result = !string.IsNullOrEmpty(str) && (string.Compare(str, "Y", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(str, "true", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(str, "1", StringComparison.Ordinal) == 0);
							}
						}
						Log.Debug($"HideAutoUpdateOptionEnabled: {result}", 0);
					}
				}
				return result;
			}
		}

		public static class Office
		{
			public static IWObject GetLastSaveLocation(string serverName)
			{
				if (string.IsNullOrWhiteSpace(serverName))
				{
					// A null, empty or whitespace server name throws here, while
					// SetLastSaveLocation ignores it.
					throw new ArgumentNullException("serverName");
				}
				IWObject result = null;
				// The server name is lower-cased to form the value name, so SrvA and srva share
				// one entry; SetLastSaveLocation uses the same form.
				string stringValue = RegistryHandler.GetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Office\\LastSaveLocation\\", serverName.ToLowerInvariant(), "");
				if (WFolder.IsWellFormedIdString(stringValue))
				{
					try
					{
						// Any exception from FromID is swallowed and null is returned, as it is
						// for stored text that is not a well-formed ID.
						result = WObject.FromID(stringValue, serverName);
					}
					catch
					{
					}
				}
				return result;
			}

			public static void SetLastSaveLocation(string serverName, IWObject obj)
			{
				// Invalid input is skipped silently. Because the getter makes the same
				// IsWellFormedIdString check, only IDs the getter accepts are ever stored.
				if (!string.IsNullOrWhiteSpace(serverName) && obj != null && WFolder.IsWellFormedIdString(obj.ID))
				{
					RegistryHandler.SetStringValue("Software\\weldaVo\\Work\\10.0\\Client\\Office\\LastSaveLocation\\", serverName.ToLowerInvariant(), obj.ID);
				}
			}
		}
	}
}
