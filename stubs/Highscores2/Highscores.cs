// Replacement for the third-party Highscores2 component, which can't be had. Written from the
// game's calls: Storage keeps, sorts, queries and saves high scores to a file and loads them on the
// next run, raising its events. Network (sharing scores with peers over Xbox LIVE sessions) is a
// plain stand-in that finds no peers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;

namespace Highscores2
{
    public class Highscore
    {
        public Highscore(DateTime date, string gamertag, string gameType, int score, int level, string levelName)
        {
            Date = date;
            Gamertag = gamertag;
            GameType = gameType;
            Score = score;
            Level = level;
            LevelName = levelName;
        }

        public DateTime Date { get; private set; }
        public string Gamertag { get; private set; }
        public string GameType { get; private set; }
        public int Score { get; private set; }
        public int Level { get; private set; }
        public string LevelName { get; private set; }
    }

    public class HighscoreEventArgs : EventArgs
    {
        public HighscoreEventArgs(Highscore highscore) { Highscore = highscore; }

        public Highscore Highscore { get; private set; }
    }

    public delegate void HighscoreEventHandler(object sender, HighscoreEventArgs e);

    public class GamerEventArgs : EventArgs
    {
        public GamerEventArgs(string gamertag) { Gamertag = gamertag; }

        public string Gamertag { get; private set; }
    }

    public delegate void GamerEventHandler(object sender, GamerEventArgs e);

    public class SessionEstablishedEventArgs : EventArgs { }

    public delegate void SessionEstablishedHandler(object sender, SessionEstablishedEventArgs e);

    /// <summary>
    /// The local high score table, kept in a file (FilePath) with one tab-separated score per line.
    /// </summary>
    public class Storage : IDisposable
    {
        private readonly List<Highscore> highscores = new List<Highscore>();

        static Storage()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Assembly entry = Assembly.GetEntryAssembly();
            FilePath = Path.Combine(folder, entry != null ? entry.GetName().Name : "Highscores2", "Highscores.txt");
        }

        private Storage() { }

        /// <summary>The file the scores are kept in.</summary>
        public static string FilePath { get; set; }

        public static Storage Instance { get; private set; }

        public event EventHandler HighscoresChanged;
        public event EventHandler LoadComplete;
        public event HighscoreEventHandler NewHighscoreFound;
        public event EventHandler SaveComplete;
        public event EventHandler UserRefusedStorage;

        /// <summary>Attaches the table to the game; it is then Storage.Instance.</summary>
        public static Storage Attach(Game game, bool promptForStorage)
        {
            Instance = new Storage();
            return Instance;
        }

        /// <summary>Loads the saved scores and raises LoadComplete; false when the file can't be used.</summary>
        public bool StartLoading()
        {
            List<Highscore> loaded = new List<Highscore>();
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length < 6) continue;
                        loaded.Add(new Highscore(new DateTime(long.Parse(f[0], CultureInfo.InvariantCulture)), f[1], f[2],
                            int.Parse(f[3], CultureInfo.InvariantCulture), int.Parse(f[4], CultureInfo.InvariantCulture), f[5]));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException)
            {
                return false;
            }
            highscores.Clear();
            highscores.AddRange(loaded);
            Raise(LoadComplete);
            Raise(HighscoresChanged);
            return true;
        }

        /// <summary>Asks for another place to keep the scores: the temporary folder, else the user refused.</summary>
        public void ReselectStorage()
        {
            FilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(FilePath));
            if (!StartLoading()) Raise(UserRefusedStorage);
        }

        /// <summary>Keeps the score; with save, writes the file and raises SaveComplete.</summary>
        public void AddHighscore(Highscore highscore, bool save)
        {
            bool isBest = !highscores.Any(h => h.GameType == highscore.GameType && h.Score >= highscore.Score);
            highscores.Add(highscore);
            Raise(HighscoresChanged);
            if (isBest && NewHighscoreFound != null) NewHighscoreFound(this, new HighscoreEventArgs(highscore));
            if (save)
            {
                File.WriteAllLines(FilePath, highscores.Select(h => string.Join("\t",
                    h.Date.Ticks.ToString(CultureInfo.InvariantCulture), h.Gamertag, h.GameType,
                    h.Score.ToString(CultureInfo.InvariantCulture), h.Level.ToString(CultureInfo.InvariantCulture), h.LevelName)));
                Raise(SaveComplete);
            }
        }

        /// <summary>
        /// The best scores first, at most count of them; a null argument does not filter. The board
        /// is matched against the level name, the category against the game type.
        /// </summary>
        public Highscore[] QueryHighscores(string board, string category, int? year, int? week, int count)
        {
            Calendar calendar = CultureInfo.InvariantCulture.Calendar;
            return highscores
                .Where(h => board == null || h.LevelName == board)
                .Where(h => category == null || h.GameType == category)
                .Where(h => year == null || h.Date.Year == year)
                .Where(h => week == null || calendar.GetWeekOfYear(h.Date, CalendarWeekRule.FirstDay, DayOfWeek.Sunday) == week)
                .OrderByDescending(h => h.Score)
                .Take(count)
                .ToArray();
        }

        public void Dispose()
        {
            if (Instance == this) Instance = null;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Shares high scores with other consoles over Xbox LIVE sessions. No session service is here,
    /// so it looks for peers and finds none.
    /// </summary>
    public class Network : IDisposable
    {
        // With no peers, the session and gamer events are never raised.
#pragma warning disable 0067
        private Network() { }

        public static Network Instance { get; private set; }

        public event EventHandler SessionDisconnected;
        public event SessionEstablishedHandler SessionEstablished;
        public event EventHandler TryingConnection;
        public event GamerEventHandler GamerJoined;
        public event GamerEventHandler GamerLeft;
#pragma warning restore 0067

        public static Network Attach(Game game)
        {
            Instance = new Network();
            return Instance;
        }

        /// <summary>Looks for a session to share scores in; none is found.</summary>
        public void ShareSomeHighscores()
        {
            if (TryingConnection != null) TryingConnection(this, EventArgs.Empty);
        }

        public void DetachCurrentSession() { }

        public void Dispose()
        {
            if (Instance == this) Instance = null;
        }
    }
}
