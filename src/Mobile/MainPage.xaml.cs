using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;
namespace Translator
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// One client is kept for the page's lifetime and reused for every word request rather than
        /// created per call.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();
        private string _correctAnswer;
        private bool _isEnglishToPolish = true; // Domyślnie EN -> PL
        // Liczniki sesji
        private int _currentWordCount = 0;
        private const int MaxWordsInSession = 20;
        private int _score = 0;

        public MainPage()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await PobierzSlowo();
        }
        // Metoda do pobierania danych
        private async Task PobierzSlowo()
        {
            // Aktualizujemy napis postępu
            LabelProgress.Text = $"Słowo: {_currentWordCount + 1} / {MaxWordsInSession}";
            try
            {
                // Pobranie obiektu TranslatorWord
                TranslatorWord data = await _httpClient.GetFromJsonAsync<TranslatorWord>("https://words.example/get_word.php");
            // On a null body the previous word and buttons stay on screen unchanged.
            if (data != null)
                {
                    var answersButtons = new List<Button> { Button1, Button2, Button3, Button4 };
                    var odpowiedzi = new List<string>();

                    if (_isEnglishToPolish)
                    {
                        // TRYB: ANGIELSKI --> POLSKI
                        LabelSlovo.Text = data.WordEnCorrect;
                        // Stored so that answer clicks and colouring compare button text against
                        // it; equal strings among the wrong answers would also count as correct.
                        _correctAnswer = data.WordPlCorrect; // Prawidłowa odpowiedź to polskie słowo

                        odpowiedzi.Add(data.WordPlCorrect);
                        odpowiedzi.Add(data.WordPlWrong1);
                        odpowiedzi.Add(data.WordPlWrong2);
                        odpowiedzi.Add(data.WordPlWrong3);
                    }
                    else
                    {
                        // TRYB: POLSKI --> ANGIELSKI
                        LabelSlovo.Text = data.WordPlCorrect;
                        _correctAnswer = data.WordEnCorrect; // Prawidłowa odpowiedź to angielskie słowo

                        odpowiedzi.Add(data.WordEnCorrect);
                        odpowiedzi.Add(data.WordEnWrong1);
                        odpowiedzi.Add(data.WordEnWrong2);
                        odpowiedzi.Add(data.WordEnWrong3);
                    }
                    // Reset dla baterii przycisków
                    foreach (var btn in answersButtons)
                    {
                        // Emptying every button first is what marks its slot as free for the
                        // placement loop below; answers are taken again only now that a new word is
                        // shown.
                        btn.Text = "";
                        btn.IsEnabled = true;
                    }

                    // Losowy wybór dla przycisków
                    Random rnd = new Random();
                    int i = 0;
                    // Picks random slots until every answer is placed; a slot is taken only while
                    // its text is empty, so each answer lands on a distinct button. This relies on
                    // the four answers and four buttons matching in count.
                    while (i < odpowiedzi.Count)
                    {
                        int loc = rnd.Next(0, 4);
                        if (answersButtons[loc].Text == "")
                        {
                            answersButtons[loc].Text = odpowiedzi[i];
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, network or JSON, ends in an alert only; the counter is not
                // advanced, so the same word number is requested again on the next load.
                await DisplayAlert("Błąd", "Nie udało się pobrać danych: " + ex.Message, "OK");
            }
        }
        // Metoda wywoływana przy kliknięciu na odpowiedź
        private async void OnAnswerClicked(object sender, EventArgs e)
        {
            Button clickedBtn = (Button)sender;
            var answersButtons = new List<Button> { Button1, Button2, Button3, Button4 };

            // Liczenie punktów
            if (clickedBtn.Text == _correctAnswer)
            {
                _score++;
                LabelCurrentScore.Text = $"Wynik: {_score}";
            }
            // Wyłączenie przycisków podczas oceniania, żeby nie spamować kliknięciami
            foreach (var btn in answersButtons)
                btn.IsEnabled = false;

            // Pokolorowanie przycisków
            foreach (var btn in answersButtons)
            {
                if (btn.Text == _correctAnswer)
                {
                    btn.BackgroundColor = Colors.Green;
                    btn.TextColor = Colors.White;
                }
                else if (btn == clickedBtn)
                {
                    // Kliknięty przycisk - czerwony (jeśli zły)
                    btn.BackgroundColor = Colors.Red;
                    btn.TextColor = Colors.White;
                }
                else
                {
                    btn.BackgroundColor = Colors.Blue;
                    btn.TextColor = Colors.White;
                }
            }
            // Przerwa na przeczytanie odpowiedzi
            await Task.Delay(3000);

            // Reset przycisków do stanu domyślnego
            await ResetColors();
            // Counted after the pause, so a word counts as done only once its feedback has been
            // shown.
            _currentWordCount++;

            // Sprawdzenie czy koniec testu
            if (_currentWordCount >= MaxWordsInSession)
            {
                // Called directly with null arguments; it uses neither.
                ShowEndScreen(null, null);
            }
            else
            {
                // Jeśli nie koniec, szukamy następnych słów; the buttons stay disabled until the
                // new word is placed, so the word just answered cannot be scored again.
                await PobierzSlowo();
            }
        }
        private async Task ResetColors()
        {
            var buttons = new List<Button> { Button1, Button2, Button3, Button4 };

            foreach (var btn in buttons)
            {
                // Only the background is restored; text colour stays white as set during feedback.
                btn.BackgroundColor = Colors.Blue;
            }
        }
        private async void OnSwitchModeClicked(object sender, EventArgs e)
        {
            _isEnglishToPolish = !_isEnglishToPolish;
            Button btn = (Button)sender;

            if (_isEnglishToPolish)
                btn.Text = "Tryb: EN -> PL";
            else
                btn.Text = "Tryb: PL -> EN";

            // Switching direction loads a new word without counting the current one, so the
            // session length is unaffected.
            await PobierzSlowo();
        }
        private void ShowEndScreen(object sender, EventArgs e)
        {
            GameGrid.IsVisible = false;
            EndScreen.IsVisible = true;
            LabelScore.Text = $"Twój wynik: {_score} / {MaxWordsInSession}";
        }

        private async void RestartTest(object sender, EventArgs e)
        {
            // Resetting the counters before loading matters because the progress label is computed
            // from the count at load time.
            _currentWordCount = 0;
            _score = 0;

            // Inputs come back once the first word of the new session is placed.
            GameGrid.IsVisible = true;
            EndScreen.IsVisible = false;

            LabelCurrentScore.Text = $"Wynik: 0";

            await PobierzSlowo();
        }
    }
}
