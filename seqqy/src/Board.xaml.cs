/*
 * Runs a numbering puzzle on a square board of (livello-1)×(livello-1) cells: each accepted tap
 * gives a free cell the next counter value. The player wins when every cell is numbered and loses
 * when IsGameOver finds no free target. DisegnaCaselle builds the board one cell at a time through
 * DScacchiera, which attaches each cell's tap handler; that handler checks the move with
 * IsMossaConsentita, then IsTerminato, IsGameOver and, in demo mode, AnimaSuggerimenti. Level
 * changes from the toolbar, the level popup and wins all run AzzeraPartita and then
 * DisegnaCaselle. Levels, purchase state, toggles and the in-progress flag live in App.mGs, while
 * counter and _current hold the move chain.
 */
using seqqy.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarinos.AdMob.Forms;
using Plugin.Vibrate;
namespace seqqy
{
    public partial class Board : ContentPage, ISceltaLivello
    {
        /// <summary>
        /// Value given to the most recently numbered cell, which is also the number of moves made;
        /// AzzeraPartita and CancellaScacchiera set it back to 0.
        /// </summary>
        private int counter;
        /// <summary>
        /// Last numbered cell, the origin for the next move; null before the first move, which lets
        /// IsMossaConsentita accept any cell.
        /// </summary>
        private Casella _current;
        /// <summary>
        /// Grid holding one AbsoluteLayout per board row; it is replaced on every redraw and is
        /// null only briefly inside CancellaScacchiera.
        /// </summary>
        private Grid board;
        /// <summary>
        /// One more than the board's side length, so level 6 draws a 5×5 board and the label shows
        /// livello-1.
        /// </summary>
        private int livello;
        private ScrollView sv;
        /// <summary>
        /// True between MostraWaiting and NascondiWaiting; the toolbar handler ignores restart,
        /// next and previous while it is set.
        /// </summary>
        private bool IsPainting;
        private int i;
        private int j;
        private waiter _waiter;
        private AdBanner myBanner;

        public Board()
        {
            livello = 5;
            InitializeComponent();
            // A stored max_level of 0 means nothing has been saved yet, so the lowest playable
            // level, 6, becomes the ceiling.
            if (App.mGs.max_level == 0)
            {
                App.mGs.max_level = 6;
            }
            IIAPService iapService = DependencyService.Get<IIAPService>();
            // The banner is added only for users who have not purchased; acquistoListener later
            // removes it from grdOuter.
            if (App.mGs.acquistato == false)
            {
                myBanner = new AdBanner ();
                myBanner.AdID = Strings.campagna;
                myBanner.HorizontalOptions = LayoutOptions.FillAndExpand;
                myBanner.VerticalOptions = LayoutOptions.FillAndExpand;
                Grid.SetRow (myBanner, 3);
                grdOuter.Children.Add (myBanner);
            }
            Grid bottoniera = new Grid
            {
                BackgroundColor = Color.FromHex("ba88cccc"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness (5, 5, 5, 5)
            };
            Grid.SetRow (bottoniera, 1);
            var TouchNext = new TouchImageView{ PressedImage="ic_next", NormalImage="ic_next_pressed" };
            var TouchPrev = new TouchImageView{ PressedImage="ic_prev", NormalImage="ic_prev_pressed" };
            var TouchRestart = new TouchImageView{ PressedImage="ic_restart", NormalImage="ic_restart_pressed" };
            TouchRestart.HorizontalOptions=LayoutOptions.Center;
            TouchRestart.VerticalOptions=LayoutOptions.Center;
            TouchPrev.HorizontalOptions=LayoutOptions.Start;
            TouchPrev.VerticalOptions=LayoutOptions.Center;
            TouchNext.HorizontalOptions=LayoutOptions.End;
            TouchNext.VerticalOptions=LayoutOptions.Center;
            Button btnNome = new Button{ HorizontalOptions = LayoutOptions.Center, WidthRequest=100 };
            Grid.SetRow (btnNome, 0);
            bottoniera.Children.Add (TouchRestart);
            bottoniera.Children.Add (TouchNext);
            bottoniera.Children.Add (TouchPrev);
            grdOuter.Children.Add (bottoniera);
            // btnNome is created and wired here but is not added to any layout.
            btnNome.Clicked += async (sender, e) => await AzzeraPartita (false);
            var tap_livello = new TapGestureRecognizer ();
            tap_livello.Tapped += (sender, e) => {
                Navigation.PushPopupAsync(new SceltaLivello(App.mGs.max_level, this), true);
            };
            liv.GestureRecognizers.Add(tap_livello);
            // Toolbar buttons report presses through this message, and each sender is compared
            // against the local image views. Work is moved to the main thread because the handlers
            // touch the UI. The help button is checked outside the IsPainting guard, so help opens
            // even while a board is being drawn.
            MessagingCenter.Subscribe<ButtonPressed> (this, "StartButtonPressed", async (message) => {
                Device.BeginInvokeOnMainThread (async () => {
                    var sender = message.sender;
                    if (IsPainting==false) {
                        if (sender.Equals (TouchRestart)) {
                            App.mGs.partita_in_corso=false;
                            await AzzeraPartita(false);
                        }
                        if (IsPainting==false) {
                            if (sender.Equals (TouchNext)) {
                                // When the next level is beyond max_level, the next button opens
                                // the purchase popup instead of advancing.
                                if (await TryToGoToNextLevel () == true) {
                                    App.mGs.partita_in_corso=false;
                                } else {
                                    await Acquista();
                                }
                            }
                        }
                        if (IsPainting==false) {
                            if (sender.Equals (TouchPrev)) {
                                bool levelChanged = await TryTogoToPreviousLevel ();
                                if(levelChanged==true) App.mGs.partita_in_corso = false;
                            }
                        }
                    }
                    if (sender.Equals (btnHelp)) {
                        Navigation.PushModalAsync (new GameDescription());
                    }
                });
            });
            //subscribe to toggles
            MessagingCenter.Subscribe<ToggleStateChanged> (this, "ToggleChanged", (toggle_message) => {
                Device.BeginInvokeOnMainThread (() => {
                    var sender = toggle_message.sender;
                    if (sender.Equals (btnMusic)) {
                        ToggleMusic ();
                        return;
                    }
                    if (sender.Equals (btnDemo)) {
                        ToggleDemoMode ();
                        return;
                    }
                });
            });
        }
        public async Task DScacchiera(AbsoluteLayout riga, int row, int col)
        {
            // Cell side in pixels. For example, a screen 360 wide at livello 6 gives (360-10)/5 =
            // 70.
            int dimCasella = (int)((App.ScreenSize.Width-10) / (livello - 1));
            // The row and col loops below each run exactly once, so every call builds a single
            // cell at (row, col).
            Grid.SetRow(board, 2);
            for (int i = row; i<row + 1; i++)
            {
                for (int j = col; j < col+1; j++)
                {
                    Casella x = new Casella
                    {
                        WidthRequest = dimCasella - 2,
                        HeightRequest = dimCasella - 2,
                        Riga = i,
                        Colonna = j,
                        FontSize = livello < 11 ? dimCasella * 0.6: dimCasella * 0.3,
                        DimensionePadre = livello
                    };
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += async (s, e) => {
                        Casella c =  s as Casella;
                        if (c != null) {
                            // The move is checked against the previous _current before it is
                            // replaced. A cell that already has a value still passes this check
                            // and animates, but it is not renumbered.
                            if (IsMossaConsentita(_current, x) == true) {
                                App.mGs.partita_in_corso = true;
                                AnimaPressioneCasella(x);
                                if (c.GetValore() == 0) {
                                    _current = c;
                                    c.SetValore(++counter);
                                    // With livello 6 the board has 5×5 cells, so the game ends
                                    // when counter reaches 25.
                                    if (IsTerminato(counter, livello - 1)) {
                                        App.mGs.partita_in_corso = false;
                                        await LevelCompleted ();
                                    } else {
                                        if (IsGameOver () == true) {
                                            App.mGs.partita_in_corso = false;
                                            await Navigation.PushPopupAsync (new messenger ("GAME OVER", 1800),true);
                                            if(!App.mGs.acquistato) MessagingCenter.Send(new ShowInterstitial(),"showInterstitial");
                                        } else {
                                            await AnimaSuggerimenti ();
                                        }
                                    }
                                }
                            } else {
                                // A rejected tap gives a 100 ms vibration and changes no state.
                                CrossVibrate.Current.Vibration (100);
                            }
                        }
                    };
                    x.GestureRecognizers.Add(tap);
                    // Each row layout is added to board without a row index, so all rows share one
                    // grid cell. The cell's vertical place comes from dimCasella*i, and its
                    // horizontal place from dimCasella*j.
                    AbsoluteLayout.SetLayoutBounds(x, new Rectangle(dimCasella * j, dimCasella * i, dimCasella - 3, dimCasella - 3));
                    riga.Children.Add(x);
                    // The spin is awaited, so cells appear one after another rather than all at
                    // once.
                    await RuotaCasella (x, true);
                }
                // A row layout is attached to the board only when its first cell is drawn; the
                // later cells of that row go into the same layout.
                if (col == 0) {
                    board.Children.Add (riga);
                }
                Task.Yield();
            }
            // Like the rows, the board is attached to the outer grid only once, with its first cell.
            if (row == 0 && col == 0) {
                grdOuter.Children.Add(board);
            }
        }
        /// <summary>
        /// This runs before the tap handler replaces _current, so _current is still the previous
        /// cell here. That cell's scale is reset without waiting while the tapped cell pulses to
        /// 1.3 and back.
        /// </summary>
        public async Task AnimaPressioneCasella(Casella quale){
            if(quale.Equals(_current)==false){
                if(_current!=null) _current.ScaleTo(1.0,250);
                await quale.ScaleTo(1.3,100);
                await quale.ScaleTo(1.0,250);
            }
        }
        public async Task EvidenziaCasella(Casella quale)
        {
            // Only cells without a positive value (0 or -1) are highlighted, so numbered cells
            // never fade. Each highlight takes about 1.7 s in total.
            if (quale.GetValore() <= 0)
            {
                await quale.FadeTo(0.3, 250);
                await Task.Delay(1200);
                quale.FadeTo(1.0, 250);
            }
        }
        /// <summary>
        /// In demo mode it runs through all eight directions from _current. Each neighbour returned
        /// by the Casella direction method is looked up again on the live board by its coordinates,
        /// and the highlights are started without waiting, 30 ms apart.
        /// </summary>
        public async Task AnimaSuggerimenti()
        {
            if (App.mGs.demo_mode_on)
            {
                Casella toWest = _current.toWest();
                if (toWest != null)
                {
                    toWest = GetCasella(toWest.Riga, toWest.Colonna);
                    EvidenziaCasella(toWest);
                }
                await Task.Delay(30);
                Casella toNW = _current.toNW();
                if (toNW != null)
                {
                    toNW = GetCasella(toNW.Riga, toNW.Colonna);
                    EvidenziaCasella(toNW);
                }
                await Task.Delay(30);
                Casella toNorth = _current.toNorth();
                if (toNorth != null)
                {
                    toNorth = GetCasella(toNorth.Riga, toNorth.Colonna);
                    EvidenziaCasella(toNorth);
                }
                await Task.Delay(30);
                Casella toNE = _current.toNE();
                if (toNE != null)
                {
                    toNE = GetCasella(toNE.Riga, toNE.Colonna);
                    EvidenziaCasella(toNE);
                }
                await Task.Delay(30);
                Casella toEast = _current.toEast();
                if (toEast != null)
                {
                    toEast = GetCasella(toEast.Riga, toEast.Colonna);
                    EvidenziaCasella(toEast);
                }
                await Task.Delay(30);
                Casella toSE = _current.toSE();
                if (toSE != null)
                {
                    toSE = GetCasella(toSE.Riga, toSE.Colonna);
                    EvidenziaCasella(toSE);
                }
                await Task.Delay(30);
                Casella toSouth = _current.toSouth();
                if (toSouth != null)
                {
                    toSouth = GetCasella(toSouth.Riga, toSouth.Colonna);
                    EvidenziaCasella(toSouth);
                }
                await Task.Delay(30);
                Casella toSW = _current.toSW();
                if (toSW != null)
                {
                    toSW = GetCasella(toSW.Riga, toSW.Colonna);
                    EvidenziaCasella(toSW);
                }
            }
        }
        async Task<bool> TryToGoToNextLevel()
        {
            bool res = false;
            // Advancing is allowed only up to max_level, which starts at 6 and is set to 13 after
            // purchase. AzzeraPartita(true) runs on the old board before DisegnaCaselle replaces
            // it.
            if (livello < App.mGs.max_level)
            {
                livello++;
                App.mGs.current_level = livello;
                await AzzeraPartita (true);
                await DisegnaCaselle ();
                res = true;
            }
            return res;
        }
        async Task GoToLevel(int p_quale)
        {
            // The level popup passes the number the player sees, which is livello-1. For example,
            // choosing 7 sets livello 8 and draws a 7×7 board.
            int t_quale = p_quale + 1;
            App.mGs.current_level = t_quale;
            livello = t_quale;
            await AzzeraPartita (true);
            await DisegnaCaselle ();
        }
        async Task<bool> TryTogoToPreviousLevel()
        {
            bool res = false;
            // Level 6 (a 5×5 board) is the lowest, so previous does nothing there and returns
            // false.
            if (livello > 6)
            {
                livello--;
                App.mGs.current_level = livello;
                await AzzeraPartita (true);
                await DisegnaCaselle ();
                res = true;
            }
            return res;
        }
        async Task LevelCompleted()
        {
            await Navigation.PushPopupAsync (new messenger ("YOU WIN!!", 1800),true);
            //se è l'ultimo livello non aggiorno il livello max
            if (livello < 12) {
                App.mGs.max_level++;
                App.mGs.current_level = livello;
            } else {
                await Navigation.PushPopupAsync (new compliments (), true);
            }
            await TryToGoToNextLevel ();
        }
        /// <summary>
        /// Callback from the SceltaLivello popup: it closes the popup and starts GoToLevel without
        /// waiting for it.
        /// </summary>
        public void LivelloScelto(int p_quale){
            Navigation.PopPopupAsync (true);
            GoToLevel (p_quale);
        }
        protected override async void OnAppearing ()
        {
            base.OnAppearing ();
            // Level 6 is the default when no current level has been stored.
            livello = 6;
            if (App.mGs.current_level > 0) livello = App.mGs.current_level;
            CaricaImpostazioniDaPreference ();
            // A game already in progress keeps its board when the page reappears; otherwise the
            // board is rebuilt for the loaded level.
            if (App.mGs.partita_in_corso==false) await DisegnaCaselle ();
        }
        public async Task AnimaCasellaCorrente()
        {
            // Loops forever, pulsing _current about once a second. It skips the pulse while there
            // is no current cell.
            while(true)
            {
                if(_current!=null)
                {
                    await _current.ScaleTo(1.3, 100);
                    await _current.ScaleTo(1.0, 250);
                }
                await Task.Delay(1000);
            }
        }
        public async Task DisegnaCaselle()
        {
            liv.Text = string.Format("{0}:{1}",Strings.livello, (livello-1).ToString());
            int dimCasella = (int)((App.ScreenSize.Width-10) / (livello - 1));
            // Vertical padding that centres the board, less 80 for the toolbar. For example, a
            // 360×640 screen at livello 6 gives dim 70 and (640-420)/2-80 = 30.
            double offset_y = ((App.ScreenSize.Height) - livello * dimCasella)/2;
            offset_y -= 80; //offset per via della toolbar
            int offx = 1;
            bool isFinito = false;
            await MostraWaiting ();
            // The old board goes before the new one is drawn.
            if (board != null) await CancellaScacchiera ();
            int r = 0;
            int c = 0;
            // Three columns: the board sits in the star-sized middle one, between two fixed
            // 5-pixel margins.
            board = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width=new GridLength(5,GridUnitType.Absolute)},
                    new ColumnDefinition {Width=new GridLength(100,GridUnitType.Star)},
                    new ColumnDefinition {Width=new GridLength(5,GridUnitType.Absolute)},
                },
                ColumnSpacing=1,
                RowSpacing=1,
                BackgroundColor= Color.Transparent,
                Padding = new Thickness(offx, offset_y, offx, offset_y)
            };
            // This layout is replaced on the first loop pass, because c starts at 0.
            AbsoluteLayout row = new AbsoluteLayout
            {
                HorizontalOptions= LayoutOptions.Center,
                HeightRequest = dimCasella,
                WidthRequest = dimCasella * livello,
                BackgroundColor= Color.White
            };
            Grid.SetColumn(row, 1);
            // Walks the cells row by row: c runs from 0 to livello-2, and r then advances until it
            // reaches livello-1. This draws (livello-1)² cells in total, with a 10 ms pause after
            // each.
            while (!isFinito)
            {
                if (c == 0)
                {
                    row = new AbsoluteLayout
                    {
                        HorizontalOptions= LayoutOptions.FillAndExpand,
                        HeightRequest = dimCasella,
                        WidthRequest = dimCasella * livello,
                        BackgroundColor= Color.Transparent
                    };
                    Grid.SetColumn(row, 1);
                }
                await DScacchiera(row, r, c);
                await Task.Delay(10);
                if (c < livello - 2)
                {
                    c++;
                }
                else
                {
                    r++;
                    c = 0;
                    if (r == livello - 1)
                    {
                        isFinito = true;
                    }
                }
            }
            await NascondiWaiting ();
        }
        #region impostazioni da preference
        /// <summary>
        /// Brings the toggle buttons' pressed state in line with the saved music and demo flags.
        /// </summary>
        public void CaricaImpostazioniDaPreference()
        {
            btnDemo.IsPressed = App.mGs.demo_mode_on;
            btnMusic.IsPressed = App.mGs.music_on;
        }
        #endregion
        #region toggles
        /// <summary>
        /// Flips music_on. It stops playback or starts it, then shows a message popup with duration
        /// 0.
        /// </summary>
        public void ToggleMusic()
        {
            if (App.mGs.music_on)
            {
                App.mGs.music_on = false;
                DependencyService.Get<IAudio>().Stop();
                Navigation.PushPopupAsync(new messenger("MUSIC OFF", 0), true);
            }
            else{
                App.mGs.music_on = true;
                DependencyService.Get<IAudio>().PlayMp3File("");
                Navigation.PushPopupAsync(new messenger("MUSIC ON", 0), true);
            }
        }
        /// <summary>
        /// Flips demo_mode_on, which AnimaSuggerimenti reads to decide whether to highlight the
        /// next targets.
        /// </summary>
        public void ToggleDemoMode()
        {
            if (App.mGs.demo_mode_on)
            {
                App.mGs.demo_mode_on = false;
                Navigation.PushPopupAsync(new messenger("DEMO OFF", 0), true);
            }
            else{
                App.mGs.demo_mode_on = true;
                Navigation.PushPopupAsync(new messenger("DEMO ON", 0), true);
            }
        }
        #endregion
        #region Acquisto
        /// <summary>
        /// Completion callback handed to buyer. It raises max_level to 13, removes the banner,
        /// closes all popups, and tries to advance without waiting.
        /// </summary>
        public void acquistoListener()
        {
            App.mGs.acquistato = true;
            App.mGs.max_level = 13;
            grdOuter.Children.Remove (myBanner);
            Navigation.PopAllPopup ();
            TryToGoToNextLevel ();
        }
        public async Task Acquista(){
            buyer b = new buyer (acquistoListener);
            await Navigation.PushPopupAsync (b, true);
        }
        #endregion
        #region waiting
        /// <summary>
        /// Shows the spinner and sets IsPainting, so toolbar presses are ignored until
        /// NascondiWaiting.
        /// </summary>
        public async Task MostraWaiting()
        {
            frmWaiting.IsVisible = true;
            aiWaiting.IsRunning = true;
            aiWaiting.IsVisible = true;
            IsPainting = true;
        }
        public async Task NascondiWaiting()
        {
            frmWaiting.IsVisible = false;
            aiWaiting.IsVisible = false;
            IsPainting = false;
        }
        #endregion
        #region logica delle mosse
        /// <summary>
        /// Any cell is allowed while there is no current cell. After that, the target must satisfy
        /// one of the eight Casella direction checks from _from.
        /// </summary>
        public bool IsMossaConsentita(Casella _from, Casella _to)
        {
            bool res = false;
            if (_from == null )
            {
                res = true;
            }
            else
            {
                if (_from.toWest(_to) || _from.toEast(_to) || _from.toNorth(_to) || _from.toSouth(_to))
                {
                    res = true;
                }
                else
                {
                    if (_from.toNW(_to) || _from.toNE(_to))
                    {
                        res = true;
                    }
                    else
                    {
                        if (_from.toSW(_to) || _from.toSE(_to))
                        {
                            res = true;
                        }
                    }
                }
            }

            return res;
        }
        /// <summary>
        /// Receives the board side, not livello, so it compares counter with the number of cells.
        /// </summary>
        public bool IsTerminato(int counter, int livello)
        {
            return counter == livello*livello;
        }
        /// <summary>
        /// Looks at the cells three steps away in a straight line and two steps away diagonally. A
        /// target that is off the board (GetCasella returns null) or already numbered is cleared,
        /// and the game is over when all eight are cleared. For example, from (0,0) on a 5×5 board
        /// only E (0,3), SE (2,2) and S (3,0) exist, so the game ends once those three hold
        /// numbers.
        /// </summary>
        public bool IsGameOver()
        {
            bool res = false;
            //west
            Casella w = GetCasella(_current.Riga, _current.Colonna-3);
            if (w!=null && w.GetValore() > 0)
            {
                w = null;
            }
            Casella nw = GetCasella(_current.Riga-2, _current.Colonna-2);
            if (nw!=null && nw.GetValore() > 0)
            {
                nw = null;
            }
            //nord
            Casella n = GetCasella(_current.Riga-3, _current.Colonna);
            if (n!=null && n.GetValore() > 0)
            {
                n = null;
            }
            Casella ne = GetCasella(_current.Riga-2, _current.Colonna+2);
            if (ne!=null && ne.GetValore() > 0)
            {
                ne = null;
            }
            //est
            Casella e = GetCasella(_current.Riga, _current.Colonna+3);
            if (e!=null && e.GetValore() > 0)
            {
                e = null;
            }
            Casella se = GetCasella(_current.Riga+2, _current.Colonna+2);
            if (se!=null && se.GetValore() > 0)
            {
                se = null;
            }
            //sud
            Casella s = GetCasella(_current.Riga+3, _current.Colonna);
            if (s!=null && s.GetValore() > 0)
            {
                s = null;
            }
            Casella sw = GetCasella(_current.Riga+2, _current.Colonna-2);
            if (sw!=null && sw.GetValore() > 0)
            {
                sw = null;
            }
            if (w == null && nw == null && n == null && ne == null && e == null && se == null && s == null && sw == null)
            {
                res = true;
            }
            return res;
        }
        #endregion
        /// <summary>
        /// isHalf makes no difference here, since both paths use 360. Rotation is reset to 0 after
        /// the turn to 720, so the next RotateTo(720) starts from zero and spins again.
        /// </summary>
        public async Task RuotaCasella(Casella p_quale, bool isHalf)
        {
            int ang = 360;
            if (isHalf) ang = 360;
            await p_quale.RotateTo(ang * 2 ,250);
            p_quale.Rotation = 0;
        }
        #region utility
        /// <summary>
        /// Scans every row layout and every cell for a match on coordinates. It returns null when
        /// nothing matches, which is how callers detect off-board positions.
        /// </summary>
        private Casella GetCasella(int riga, int colonna)
        {
            Casella t_quale = null;
            for (int j = board.Children.Count - 1; j >= 0; j--)
            {
                var riga_corrente = board.Children[j];
                if (riga_corrente.GetType() == typeof(AbsoluteLayout))
                {
                    var t_riga_corrente = riga_corrente as AbsoluteLayout;
                    for (int y = 0; y < t_riga_corrente.Children.Count; y++)
                    {
                        var casella = t_riga_corrente.Children [y] as Casella;
                        if (casella.Riga == riga && casella.Colonna == colonna)
                        {
                            t_quale = casella;
                            break;
                        }
                    }
                }
            }

            return t_quale;
        }
        /// <summary>
        /// Reads board.Children, so it expects a board that is already drawn. Numbered cells spin
        /// back. With false, cells get 0 and can be tapped again; with true, they get -1, which the
        /// tap handler does not accept, just before DisegnaCaselle replaces the board. Clearing
        /// _current and counter makes the next tap a free first move.
        /// </summary>
        public async Task AzzeraPartita(bool ancheImmagini)
        {
            for (int r = board.Children.Count - 1; r >= 0; r--)
            {
                var riga_corrente = board.Children[r];
                if (riga_corrente.GetType() == typeof(AbsoluteLayout))
                {
                    var t_riga_corrente = riga_corrente as AbsoluteLayout;
                    for (int c = 0; c < t_riga_corrente.Children.Count; c++)
                    {
                        var casella = t_riga_corrente.Children[c] as Casella;
                        if(casella.GetValore()>0) await RuotaCasella(casella,false);
                        if(ancheImmagini) casella.SetValore(-1);
                        else casella.SetValore(0);
                    }
                }
            }
            _current = null;
            counter = 0;
        }
        /// <summary>
        /// Detaches the board from the outer grid and clears the move state, so DisegnaCaselle can
        /// attach a fresh board.
        /// </summary>
        public async Task CancellaScacchiera()
        {
            _current = null;
            counter = 0;
            grdOuter.Children.Remove(board);
            board = null;
        }
        #endregion
    }
}
