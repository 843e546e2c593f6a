// Stand-in for Xbox LIVE (Microsoft.Xna.Framework.GamerServices): sign-in and marketplace
// services are not rebuilt. The game runs as a trial, unpaid, with no gamer signed in; only a
// test's own call to SimulateTrialMode or SignIn says otherwise. The marketplace sells nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        static Guide() { SimulateTrialMode = true; }

        /// <summary>Trial (unpaid) unless a test turns it off.</summary>
        public static bool SimulateTrialMode { get; set; }

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        /// <summary>No system guide is ever open over the game.</summary>
        public static bool IsVisible { get { return false; } }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("  [Xbox LIVE Marketplace: nothing was bought]");
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("  [Xbox LIVE sign-in: no profile signed in]");
        }
    }

    public class GamerPrivileges
    {
        public bool AllowOnlineSessions { get; set; }
        public bool AllowTradeContent { get; set; }
        public bool AllowPurchaseContent { get; set; }
    }

    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }

        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }
    }

    public class SignedInGamer : Gamer
    {
        public SignedInGamer(string gamertag, bool isSignedInToLive, GamerPrivileges privileges)
        {
            Gamertag = gamertag;
            IsSignedInToLive = isSignedInToLive;
            Privileges = privileges;
        }

        public bool IsSignedInToLive { get; private set; }
        public GamerPrivileges Privileges { get; private set; }
    }

    public class SignedInGamerCollection
    {
        private readonly Dictionary<PlayerIndex, SignedInGamer> gamers = new Dictionary<PlayerIndex, SignedInGamer>();

        /// <summary>The gamer signed in on that controller, or null.</summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                SignedInGamer gamer;
                return gamers.TryGetValue(index, out gamer) ? gamer : null;
            }
        }

        /// <summary>Signs a gamer in on a controller; null signs it out.</summary>
        public void SignIn(PlayerIndex index, SignedInGamer gamer)
        {
            if (gamer == null) gamers.Remove(index);
            else gamers[index] = gamer;
        }
    }
}
