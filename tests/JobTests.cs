/*
 * Drives the levels through Player.Frame with a fixed 0.1 s step and checks both the world's
 * fields and the lines the game prints. Player keeps static state, so each test starts by loading
 * its own level.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Plays the example's levels through its frame loop, 0.1 s a frame.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // Xunit builds a new instance for each test, so every test searches only its own printed
        // lines.
        Console.SetOut(output);
    }

    static World Quiz()
    {
        Player.Load(1);
        return (World)Player.scripts[0];
    }

    static void Run(int frames, params string[] keys)
    {
        for (var i = 0; i < frames; i++)
            Player.Frame(0.1f, keys);
    }

    [Fact]
    public void TitleLoadsTheQuizOnOneOrKeypadOneAlone()
    {
        foreach (var one in new[] { "1", "[1]" })
        {
            Player.Load(0);
            Run(1, "2");
            Assert.Equal(0, Player.level);
            Run(1, one);
            Assert.Equal(1, Player.level);
        }
    }

    [Fact]
    public void TitleMoviePausesAfterTwoSecondsAndOnlyZeroResumesIt()
    {
        Player.Load(0);
        var movie = ((MovieTexturePlay)Player.scripts[1]).movieTexture;
        // 19 frames is 1.9 s, still playing; three more reach 2.2 s, past the pause.
        Run(19);
        Assert.True(movie.isPlaying);
        // "5" is held for all three frames and still leaves the movie paused.
        Run(3, "5");
        Assert.False(movie.isPlaying);
        Run(1, "0");
        Assert.True(movie.isPlaying);
        Assert.Equal(2, Regex.Matches(output.ToString(), "title sound plays").Count);
    }

    [Fact]
    public void QuizShowsEachQuestionFourSecondsAheadAndScoresItAtItsTimestamp()
    {
        var world = Quiz();
        var text = world.textMeshes[0];
        // At 1.9 s the first question, due at 6 s, is not yet shown; at 2.1 s it is, with a blank
        // answer.
        Run(19);
        Assert.Equal("", text.text);
        Run(2);
        Assert.EndsWith(" =  ", text.text);
        Run(1, world.answer.ToString());
        Assert.EndsWith(" = " + world.answer, text.text);
        // 22 frames plus 40 reach 6.2 s, past the 6 s timestamp; 9 more reach 7.1 s.
        Run(40);
        Assert.Equal(world.colours[1], text.renderer.sharedMaterial.color);
        Assert.Contains("sound: correct", output.ToString());
        Run(9);
        Assert.Equal("", text.text);
        Assert.Equal(world.colours[0], text.renderer.sharedMaterial.color);
        Run(12);
        // A single digit that never equals the answer: 5 gives 6, 9 gives 1. The 39 frames after
        // it reach 12.3 s, past the 12 s timestamp.
        Run(1, (world.answer % 9 + 1).ToString());
        Run(39);
        Assert.Equal(world.colours[2], text.renderer.sharedMaterial.color);
        Assert.Contains("sound: fail", output.ToString());
        Assert.Equal(2, world.lives);
    }

    [Fact]
    public void QuizLosesAtZeroLives()
    {
        Quiz();
        // 19 s with no keys passes the 6, 12 and 18 s timestamps unanswered.
        Run(190);
        Assert.Contains("LOSE!", output.ToString());
        Assert.Equal(2, Player.level);
    }

    [Fact]
    public void QuizWinsOnceWhenTheMovieEndsWithLivesLeft()
    {
        var world = Quiz();
        while (Player.level == 1)
            Run(1, world.answer.ToString());
        Assert.Single(Regex.Matches(output.ToString(), "Win! Yay!"));
        Assert.Equal(3, Player.level);
        Assert.Equal("", world.textMeshes[0].text);
    }

    [Fact]
    public void EachKindOfQuestionShowsWhatItsAnswerSolves()
    {
        var world = Quiz();
        var kinds = "";
        while (world.currentIndex < 7 && Player.level == 1)
        {
            var posed = world.question;
            Run(1, world.answer.ToString());
            // Only the frame in which a question first appears is checked.
            if (posed || !world.question)
                continue;
            var parts = world.textMeshes[0].text.Split(' ');
            int left = int.Parse(parts[0]), right = int.Parse(parts[2]);
            // The left operand is recovered from the answer: 7 + 3 has answer 10, so 10 - 3 gives
            // 7; for ÷ the answer times the divisor gives the dividend.
            Assert.Equal(left, parts[1] == "+" ? world.answer - right : parts[1] == "-" ? world.answer + right : world.answer * right);
            kinds += parts[1];
        }
        Assert.Equal("++----÷", kinds);
    }

    [Fact]
    public void NoDigitKeyShowsNoAnswerAndAnUnansweredQuestionAfterAnAnsweredOneIsScoredWrong()
    {
        var world = Quiz();
        Run(21);
        Run(1, world.answer.ToString());
        // 8.2 s, so the second question, due at 12 s, is showing.
        Run(60);
        var posed = world.textMeshes[0].text;
        Run(1, "a");
        Assert.Equal(posed, world.textMeshes[0].text);
        // 12.3 s, past the second timestamp, with no answer given to it.
        Run(40);
        Assert.Equal(2, world.lives);
    }
}
