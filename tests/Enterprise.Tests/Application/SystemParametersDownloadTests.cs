using System;
using System.Collections.Generic;
using System.Xml;
using com.ixveLor.Tasks;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Storage.SystemParameters;
using Xunit;

namespace Enterprise.Tests.Application
{
    /// <summary>
    /// The system parameters of the after-login tasks (DownloadSystemParametersTask) against the lender's stand-in.
    /// </summary>
    [Collection("Security")]
    public class SystemParametersDownloadTests
    {
        private static readonly Type App = typeof(DorraBex.Offline.Application.ServiceManager);

        [Fact]
        public void TheDownloadedParametersAreStored_AndAreTheValuesTheProgramReadsFromThen()
        {
            // Loads the shipped download defaults into the token store, as the start does.
            ReferenceDataManager.GetReferenceDataManager();
            ISystemTokenStore tokens = RALDAROConfiguration.SystemTokenStore;
            var storage = new StorageManager();
            object storedBefore = storage.Contains(StorageManager.SYSTEM_PARAMS_KEY) ? storage.GetData(StorageManager.SYSTEM_PARAMS_KEY) : null;
            var before = new Dictionary<string, string>();
            using (LenderServices.Use())
            using (LenderServices.OfflineFolder())
            {
                try
                {
                    Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
                    before["CASETRACK_LIMIT"] = tokens.GetSystemTokenAsString("CASETRACK_LIMIT");
                    tokens.SetSystemToken("CASETRACK_LIMIT", "-1");

                    var task = (ITask)Activator.CreateInstance(App.Assembly.GetType("DorraBex.Offline.Application.DownloadSystemParametersTask", true), true);
                    task.Execute();

                    var stored = (XmlDocument)storage.GetData(StorageManager.SYSTEM_PARAMS_KEY);
                    XmlNodeList parameters = stored.SelectNodes("system_parameters/param");
                    Assert.True(parameters.Count > 100);
                    Assert.Equal(parameters.Count.ToString(), stored.SelectSingleNode("system_parameters/Count").InnerText);
                    foreach (XmlElement parameter in parameters)
                    {
                        string name = parameter.GetAttribute("raldaro_parameter_code");
                        Assert.Equal(parameter.GetAttribute("value"), ReferenceDataManager.ObsoleteGetSystemParameter(name));
                    }
                    Assert.Equal(50, ReferenceDataManager.ObsoleteGetSystemParameterAsInt("CASETRACK_LIMIT"));
                }
                finally
                {
                    foreach (var token in before)
                        tokens.SetSystemToken(token.Key, token.Value);
                    if (storedBefore == null)
                        storage.Remove(StorageManager.SYSTEM_PARAMS_KEY);
                    else
                        storage.Add(StorageManager.SYSTEM_PARAMS_KEY, storedBefore);
                }
            }
        }
    }
}
