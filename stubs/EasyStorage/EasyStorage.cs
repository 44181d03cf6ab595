// Stand-in for the EasyStorage save-device library, which is not served as a package. On a PC
// there is one storage device, chosen as soon as it is prompted for. A container is a folder and a
// file is a file, under the user's local application-data folder (Environment.SpecialFolder
// .LocalApplicationData, i.e. $XDG_DATA_HOME or ~/.local/share on Linux), in "SaveDevice".
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language
    {
        English,
        French,
        German,
        Italian,
        Japanese,
        Spanish
    }

    public static class EasyStorageSettings
    {
        public static Language[] SupportedLanguages { get; private set; } = { Language.English };

        public static void SetSupportedLanguages(params Language[] languages)
        {
            SupportedLanguages = languages;
        }
    }

    public delegate void FileAction(Stream stream);

    public class FileActionCompletedEventArgs : EventArgs
    {
        public FileActionCompletedEventArgs(Exception error, object userState)
        {
            Error = error;
            UserState = userState;
        }

        public Exception Error { get; private set; }

        public object UserState { get; private set; }
    }

    public delegate void SaveCompletedEventHandler(object sender, FileActionCompletedEventArgs args);

    public enum SaveDeviceEventResponse
    {
        Nothing,
        Prompt,
        Force
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; } = SaveDeviceEventResponse.Nothing;
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }

        bool FileExists(string containerName, string fileName);

        void Load(string containerName, string fileName, FileAction loadAction);

        void SaveAsync(string containerName, string fileName, FileAction saveAction);

        event SaveCompletedEventHandler SaveCompleted;
    }

    public class SharedSaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        private bool deviceChosen;

        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;

        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        public event SaveCompletedEventHandler SaveCompleted;

        public event EventHandler<EventArgs> EnabledChanged;

        public event EventHandler<EventArgs> UpdateOrderChanged;

        public bool Enabled
        {
            get { return true; }
        }

        public int UpdateOrder
        {
            get { return 0; }
        }

        public bool IsReady
        {
            get { return deviceChosen; }
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Update is empty in this stub, so nothing here ever raises DeviceSelectorCanceled or
        /// DeviceDisconnected; in EasyStorage, a save device's Update is where a pending device
        /// prompt is shown and a lost device is reported.
        /// </summary>
        public void Update(GameTime gameTime)
        {
        }

        /// <summary>
        /// A PC has a single storage device, so it is chosen at once.
        /// </summary>
        public void PromptForDevice()
        {
            deviceChosen = true;
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetPath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = File.OpenRead(GetPath(containerName, fileName)))
            {
                loadAction(stream);
            }
        }

        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            Task.Run(() =>
            {
                Exception error = null;
                try
                {
                    string path = GetPath(containerName, fileName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (FileStream stream = File.Create(path))
                    {
                        saveAction(stream);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                SaveCompletedEventHandler handler = SaveCompleted;
                if (handler != null)
                    handler(this, new FileActionCompletedEventArgs(error, null));
            });
        }

        private static string GetPath(string containerName, string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.DoNotVerify), "SaveDevice", containerName, fileName);
        }
    }
}
