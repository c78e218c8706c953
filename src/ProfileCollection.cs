using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace Talvavio
{
    /// <summary>
    /// The profiles of RemoteDisplayViewModel.Instance in profiles.json, beside the configuration file.
    /// </summary>
    public partial class Profile
    {
        private static string CollectionFileName => Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "profiles.json");

        /// <summary>
        /// Replaces the view model's profiles with those of the file; with no file they stay as they are.
        /// </summary>
        public static void LoadCollection()
        {
            if (!File.Exists(CollectionFileName))
            {
                return;
            }
            List<Profile> profiles = JsonSerializer.Deserialize<List<Profile>>(File.ReadAllText(CollectionFileName));
            RemoteDisplayViewModel.Instance.Profiles.Execute(items =>
            {
                items.Clear();
                foreach (Profile profile in profiles)
                {
                    items.Add(profile);
                }
            });
        }

        public static void SaveCollection()
        {
            File.WriteAllText(CollectionFileName, JsonSerializer.Serialize(RemoteDisplayViewModel.Instance.Profiles, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
