/*
 * Keeps the application's filter list as a lazily created singleton. On first access it
 * deserializes the list from the XML in Properties.Settings.Default.FilterConfigurations. Add,
 * edit and remove change only the in-memory list. SaveConfigurations, which Dispose also calls,
 * serializes the list back into that setting but does not call Settings.Default.Save. Failures are
 * either returned as exception message strings (empty means success) or logged.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WinTailMulti.ListManagers
{
    public class FilterMan : IDisposable
    {
        #region P_MEMBERS
        /// <summary>
        /// Starts empty and is then replaced by the list restored from settings, if the restore
        /// succeeds.
        /// </summary>
        private List<FilterConfig> m_filterConfigs;
        #endregion

        #region P_PROPERTIES
        /// <summary>
        /// The setter swaps in a whole new list, and the next SaveConfigurations writes whatever
        /// list is here.
        /// </summary>
        public List<FilterConfig> FilterConfigs
        {
            get { return m_filterConfigs; }
            set { m_filterConfigs = value; }
        }
        #endregion

        #region Singleton
        private static FilterMan m_instance;
        /// <summary>
        /// The first access creates the instance, and that also reads the filters from settings.
        /// </summary>
        public static FilterMan Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new FilterMan();
                }
                return m_instance;
            }
        }
        #endregion

        #region P_CONSTRUCTOR

        private FilterMan()
        {
            m_filterConfigs = new List<FilterConfig>();
            // If the stored XML is missing or malformed, the error is logged and the empty list
            // from the line above stays in place. The false result is not checked.
            RestoreConfigurations();
        }
        #endregion

        #region P_METHODS

        /// <summary>
        /// saves filter configurations to app settings
        /// </summary>
        public void SaveConfigurations()
        {
            // If serialization throws, the method returns before the assignment, so the setting
            // keeps its previous value.
            String serializedFilterCofigs = String.Empty;
            try
            {
                serializedFilterCofigs = Utils.Helpers.SerializeToString(m_filterConfigs);
            }
            catch (Exception ex)
            {
                Utils.Logger.Instance.Error("FilterMan SaveConfigurations failed. Reason: " + ex.Message);
                return;
            }

            WinTailMulti.Properties.Settings.Default.FilterConfigurations = serializedFilterCofigs;
        }

        /// <summary>
        /// restores filter configurations from app settings
        /// </summary>
        private bool RestoreConfigurations()
        {
            try
            {
                m_filterConfigs = Utils.Helpers.SerializeFromString<List<FilterConfig>>(WinTailMulti.Properties.Settings.Default.FilterConfigurations);
            }
            catch (Exception ex)
            {
                Utils.Logger.Instance.Error("FilterMan RestoreConfigurations failed. Reason: " + ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// No duplicate check. Adding a name that already exists leaves two entries:
        /// RemoveFilterConfig then removes the first one and GetConfig returns the last one.
        /// </summary>
        public String AddNewFilterConfig(FilterConfig newFilterConfig)
        {
            try
            {
                m_filterConfigs.Add(newFilterConfig);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return String.Empty;
        }

        /// <summary>
        /// Removes only the first entry with this name and returns at once, so the foreach never
        /// continues over a list it has changed. It returns an empty string whether or not a match
        /// was found.
        /// </summary>
        public String RemoveFilterConfig(String newFilterName)
        {
            try
            {
                foreach (FilterConfig fc in m_filterConfigs)
                {
                    if (fc.FilterName == newFilterName)
                    {
                        m_filterConfigs.Remove(fc);
                        return String.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return String.Empty;
        }

        /// <summary>
        /// Checks if config with given name exists in the list
        /// </summary>
        public Boolean FilterConfigExists(String newFilterName)
        {
            
            try
            {
                foreach (FilterConfig fc in m_filterConfigs)
                {
                    if (fc.FilterName == newFilterName)
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                Utils.Logger.Instance.Error("FilterConfigExists Throws Exception: " + ex.ToString());
                return false;
            }

            return false;
        }

        /// <summary>
        /// Replaces by name: the first entry with the same name is removed and the new config is
        /// appended. An edited filter therefore moves to the end of the list order.
        /// </summary>
        public String EditFilterConfig(FilterConfig newFilterConfig)
        {
            if (FilterConfigExists(newFilterConfig.FilterName))
            {
                RemoveFilterConfig(newFilterConfig.FilterName);
            }

            try
            {
                m_filterConfigs.Add(newFilterConfig);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return String.Empty;
        }

        /// <summary>
        /// Does not stop at the first match, so it returns the last entry with that name, as the
        /// same object that is stored. With no match it returns a new default FilterConfig and
        /// never null.
        /// </summary>
        public FilterConfig GetConfig(String filterName)
        {
            FilterConfig mc = new FilterConfig();
            try
            {
                foreach (FilterConfig fc in m_filterConfigs)
                {
                    if (fc.FilterName == filterName)
                    {
                        mc = fc;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.Logger.Instance.Error("Couldn't get requested Mail Config: " + filterName + ". Error: " + ex.Message);
            }
            return mc;
        }

        /// <summary>
        /// Returns names in list order, including any duplicates.
        /// </summary>
        public List<String> GetConfigKeys()
        {
            List<String> results = new List<string>();
            foreach (FilterConfig fc in m_filterConfigs)
            {
                results.Add(fc.FilterName);
            }

            return results;
        }

        /// <summary>
        /// Writes the list into the setting only. The singleton is not cleared, so Instance keeps
        /// returning this same object afterwards.
        /// </summary>
        public void Dispose()
        {
            SaveConfigurations();
        }

        #endregion
    }
}
