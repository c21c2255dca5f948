// Stand-in for the leaderboard server behind UnityEngine.Social: scores kept in memory per leaderboard id,
// one per user (the best reported), given back best first with ranks 1..n.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public interface IScore
    {
        long value { get; }
        int rank { get; }
        string userID { get; }
    }

    public static class Social
    {
        class Score : IScore
        {
            public long value { get; set; }
            public int rank { get; set; }
            public string userID { get; set; }
        }

        static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        /// <summary>The one user of this machine, signed in as this id.</summary>
        const string LOCAL_USER_ID = "Player";

        /// <summary>A report to no board fails.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (board == null)
            {
                if (callback != null) callback(false);
                return;
            }
            if (!boards.TryGetValue(board, out var scores)) boards[board] = scores = new Dictionary<string, long>();
            if (!scores.TryGetValue(LOCAL_USER_ID, out long best) || score > best) scores[LOCAL_USER_ID] = score;
            if (callback != null) callback(true);
        }

        public static void LoadScores(string board, Action<IScore[]> callback)
        {
            var list = new List<IScore>();
            if (boards.TryGetValue(board, out var scores))
                foreach (var entry in scores) list.Add(new Score { value = entry.Value, userID = entry.Key });
            list.Sort((a, b) => b.value.CompareTo(a.value));
            for (int i = 0; i < list.Count; i++) ((Score)list[i]).rank = i + 1;
            callback(list.ToArray());
        }

        internal static void Clear() { boards.Clear(); }
    }
}
