using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Billing;
using Xunit;

namespace seqqy.Tests
{
    /// <summary>
    /// One test for each thing the game does, driven by the taps and keys a player uses.
    /// </summary>
    public class GiocoTests
    {
        // A full 5x5 game, each cell numbered row by row from 0; its moves take all eight directions.
        private static readonly int[] Partita5 = { 0, 3, 18, 15, 7, 22, 14, 11, 23, 20, 5, 8, 16, 19, 4, 1, 13, 10, 2, 17, 9, 6, 21, 24, 12 };

        [Fact]
        public void Start_draws_the_5x5_board_with_label_banner_and_music_left_on()
        {
            // MusicOn True in the preferences is what makes the launch print "media player:
            // start"; new int[25] is 25 zeros, an untouched board.
            using var gioco = new Gioco("bool\tMusicOn\tTrue\n");
            string schermo = gioco.Schermo();
            Assert.Equal(new int[25], gioco.Valori());
            Assert.Contains("#liv \"SCEGLI UN LIVELLO:5\"", schermo);
            Assert.Contains("AdBanner", schermo);
            Assert.Contains("media player: start", gioco.Console);
        }

        [Fact]
        public void Move_numbers_allowed_jumps_and_vibrates_on_the_others()
        {
            using var gioco = new Gioco();
            gioco.ToccaCelle(12, 0);
            // The first tap may number any cell, and cell 0 at (0,0) is two cells diagonally from
            // the centre 12 at (2,2), an allowed jump, so it gets 2.
            Assert.Equal(new[] { 1, 2 }, new[] { gioco.Valori()[12], gioco.Valori()[0] });
            // From (0,0): two along a row, three along a diagonal, a knight's move; then the numbered
            // centre, an allowed jump that changes nothing.
            gioco.ToccaCelle(2, 18, 7);
            // The count runs over everything printed so far, so it is 3 only if each of the three
            // refused taps vibrated once, for 100 ms.
            Assert.Equal(3, Conta("vibrator: 100 ms", gioco.Console));
            gioco.ToccaCelle(12);
            Assert.Equal(3, Conta("vibrator: 100 ms", gioco.Console));
            Assert.Equal(2, gioco.Valori().Count(v => v > 0));
        }

        [Fact]
        public void Numbering_every_cell_wins_and_draws_the_next_board()
        {
            using var gioco = new Gioco();
            gioco.ToccaCelle(Partita5);
            Assert.Contains("\"YOU WIN!!\"", gioco.Schermo());
            // Stored levels run one above the board side, so winning the 5x5 board stores MaxLevel
            // 7, which opens the 6x6 board.
            Assert.Contains("int\tMaxLevel\t7", gioco.Preferenze);
            // The win message is read first; the 6x6 board is then waited for, and by the time it
            // appears the message is gone.
            string schermo = gioco.AspettaScacchiera(6);
            Assert.Contains("SCEGLI UN LIVELLO:6", schermo);
            Assert.DoesNotContain("YOU WIN!!", schermo);
        }

        [Fact]
        public void No_jump_left_is_game_over_with_an_interstitial()
        {
            using var gioco = new Gioco();
            // The last cell, (0,4), has its jumps off the board or numbered.
            gioco.ToccaCelle(1, 16, 19, 7, 15, 0, 12, 4);
            Assert.Contains("\"GAME OVER\"", gioco.Schermo());
            Assert.Contains("interstitial ad: shown", gioco.Console);
        }

        [Fact]
        public void Restart_clears_the_numbers_and_the_next_tap_is_a_first_move()
        {
            using var gioco = new Gioco();
            gioco.ToccaCelle(12, 0);
            gioco.Tocca("image=ic_restart");
            // The test polls until every cell shows 0 rather than reading the screen at once.
            gioco.Aspetta(s => Gioco.Celle(s).All(c => c.valore == 0));
            // Cell 1 is only one step from cell 0, numbered before the restart, so its getting 1
            // proves the move counts as a first move.
            gioco.ToccaCelle(1);
            Assert.Equal(1, gioco.Valori()[1]);
        }

        [Fact]
        public void Next_goes_up_to_max_level_then_offers_the_purchase_that_an_unpaid_store_refuses()
        {
            // With MaxLevel 7 boards go up to 6x6: the first Next draws 6x6, the second opens the
            // buyer popup instead.
            using var gioco = new Gioco("int\tMaxLevel\t7\n");
            gioco.Tocca("image=ic_next");
            Assert.Contains("SCEGLI UN LIVELLO:6", gioco.AspettaScacchiera(6));
            gioco.Tocca("image=ic_next");
            Assert.Contains("--- popup buyer ---", gioco.Schermo());
            gioco.Tocca("\"Acquista\"");
            Assert.Contains("not paid", gioco.Console);
            string schermo = gioco.Schermo();
            Assert.DoesNotContain("popup", schermo);
            Assert.Contains("AdBanner", schermo);
            Assert.Contains("int\tMaxLevel\t7", gioco.Preferenze);
        }

        [Fact]
        public void Previous_goes_down_but_not_below_5x5()
        {
            // CurrentLevel 7 draws the 6x6 board, hence the side 6 to wait for at start.
            using var gioco = new Gioco("int\tCurrentLevel\t7\nint\tMaxLevel\t7\n", 6);
            gioco.Tocca("image=ic_prev");
            Assert.Contains("SCEGLI UN LIVELLO:5", gioco.AspettaScacchiera(5));
            gioco.Tocca("image=ic_prev");
            // A Previous at 5x5 must change nothing, so there is no new screen to wait for; the
            // test sleeps half a second, then checks the board still has 25 cells.
            Thread.Sleep(500);
            Assert.Equal(25, gioco.Valori().Length);
        }

        [Fact]
        public void The_level_label_opens_the_levels_up_to_max_level()
        {
            using var gioco = new Gioco("int\tMaxLevel\t8\n");
            gioco.Tocca("#liv");
            string schermo = gioco.Schermo();
            Assert.Contains("\"SCEGLI UN LIVELLO\"", schermo);
            // MaxLevel 8 lists sides 5 to 7, one button each, in this order.
            Assert.Equal(new[] { "\"5\"", "\"6\"", "\"7\"" }, Regex.Matches(schermo, "Button (\"\\d+\")").Select(m => m.Groups[1].Value));
            gioco.Tocca("Button \"7\"");
            Assert.Contains("SCEGLI UN LIVELLO:7", gioco.AspettaScacchiera(7));
        }

        [Fact]
        public void Help_opens_the_description_and_back_closes_it()
        {
            using var gioco = new Gioco();
            gioco.Tocca("#btnHelp");
            Assert.StartsWith("GameDescription", gioco.Schermo());
            gioco.Comando("back");
            // The board's dump starts with Board, which tells it apart from the description page.
            Assert.StartsWith("Board", gioco.AspettaScacchiera(5));
        }

        [Fact]
        public void Music_toggles_the_looping_player_and_follows_the_app_to_the_background()
        {
            using var gioco = new Gioco();
            // With no MusicOn in the preferences the first tap turns music on.
            gioco.Tocca("#btnMusic");
            Assert.Contains("\"MUSIC ON\"", gioco.Schermo());
            Assert.Contains("media player: looping", gioco.Console);
            // A message with no time stays until tapped.
            Thread.Sleep(2000);
            gioco.Tocca("\"MUSIC ON\"");
            Assert.DoesNotContain("popup", gioco.Schermo());
            gioco.Comando("home");
            gioco.Comando("resume");
            gioco.Tocca("#btnMusic");
            Assert.Contains("\"MUSIC OFF\"", gioco.Schermo());
            // The counts cover toggling on, home, resume and toggling off: two starts and two
            // stops in all.
            Assert.Equal(2, Conta("media player: start", gioco.Console));
            Assert.Equal(2, Conta("media player: stop", gioco.Console));
        }

        [Fact]
        public void Demo_fades_the_cells_the_next_jump_can_reach()
        {
            using var gioco = new Gioco();
            gioco.Tocca("#btnDemo");
            gioco.Tocca("\"DEMO ON\"");
            gioco.ToccaCelle(12);
            // From the centre 12 the allowed jumps are the four corners, two cells away
            // diagonally; the three-cell jumps from (2,2) fall off the board, so exactly four
            // cells fade.
            string schermo = gioco.Aspetta(s => Conta("opacity=0.3", s) == 4);
            // Splitting on "Casella" leaves the text before the first cell at index 0, so cell i
            // is part i + 1.
            var sbiadite = Enumerable.Range(0, 25).Where(i => schermo.Split("Casella")[i + 1].Contains("opacity=0.3"));
            Assert.Equal(new[] { 0, 4, 20, 24 }, sbiadite);
            gioco.Tocca("#btnDemo");
            Assert.Contains("\"DEMO OFF\"", gioco.Schermo());
        }

        [Fact]
        public void A_paid_purchase_unlocks_every_level_and_removes_the_banner()
        {
            using var gioco = new Gioco();
            gioco.Tocca("image=ic_next");
            BillingService.AnswerPaid("GPA.1");
            gioco.Tocca("\"Acquista\"");
            string schermo = gioco.AspettaScacchiera(6);
            Assert.DoesNotContain("AdBanner", schermo);
            Assert.DoesNotContain("popup", schermo);
            string preferenze = gioco.Preferenze;
            Assert.Contains("bool\tAcquistato\tTrue", preferenze);
            Assert.Contains("int\tMaxLevel\t13", preferenze);
            Assert.Contains("string\tOrderId\tGPA.1", preferenze);
        }

        [Fact]
        public void Settings_survive_a_restart()
        {
            string preferenze;
            // The first game stores music on, demo on, purchased and the 6x6 level, and the second
            // starts from a copy of that text, on the 6x6 board.
            using (var gioco = new Gioco("int\tMaxLevel\t7\nbool\tAcquistato\tTrue\n"))
            {
                gioco.Tocca("#btnMusic");
                gioco.Tocca("\"MUSIC ON\"");
                gioco.Tocca("#btnDemo");
                gioco.Tocca("\"DEMO ON\"");
                gioco.Tocca("image=ic_next");
                gioco.AspettaScacchiera(6);
                preferenze = gioco.Preferenze;
            }
            using (var gioco = new Gioco(preferenze, 6))
            {
                Assert.Contains("media player: start", gioco.Console);
                Assert.DoesNotContain("AdBanner", gioco.Schermo());
                gioco.Tocca("#btnDemo");
                // The Demo tap turning demo off shows that demo came back on from the file.
                Assert.Contains("\"DEMO OFF\"", gioco.Schermo());
                gioco.Tocca("\"DEMO OFF\"");
                gioco.Tocca("#liv");
                Assert.Contains("Button \"6\"", gioco.Schermo());
            }
        }

        [Fact]
        public void Winning_the_last_level_shows_the_compliments()
        {
            int[] partita11 = { 0, 3, 23, 56, 89, 113, 110, 77, 101, 104, 107, 87, 120, 117, 97, 64, 31, 7, 10, 43, 19, 16, 13, 33, 36, 12, 15, 18, 21, 54, 30, 6, 9, 42, 39, 63, 96, 116, 119, 86, 83, 80, 100, 103, 106, 109, 76, 73, 40, 20, 53, 50, 17, 14, 11, 44, 47, 67, 34, 1, 4, 37, 70, 90, 93, 60, 57, 24, 27, 51, 84, 108, 75, 72, 105, 102, 99, 66, 69, 45, 48, 81, 78, 111, 114, 94, 118, 98, 74, 71, 68, 92, 95, 115, 112, 88, 91, 58, 61, 28, 25, 22, 55, 79, 46, 49, 52, 85, 82, 62, 65, 32, 29, 26, 59, 35, 2, 5, 8, 41, 38 };
            // CurrentLevel 12 draws the 11x11 board; partita11 numbers all 121 cells with allowed
            // jumps.
            using var gioco = new Gioco("int\tCurrentLevel\t12\nint\tMaxLevel\t12\n", 11);
            gioco.ToccaCelle(partita11);
            Assert.Contains("\"COMPLIMENTI!", gioco.Schermo());
        }

        /// <summary>
        /// How many times p_riga occurs in p_testo.
        /// </summary>
        private static int Conta(string p_riga, string p_testo) => Regex.Matches(p_testo, Regex.Escape(p_riga)).Count;
    }
}
