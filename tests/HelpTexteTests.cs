/*
 * Pulls the three idiv samples out of HelpTexte.Div and recomputes each one in C#, so a sample
 * whose printed AL or AH is wrong fails.
 */
using System;
using System.Text.RegularExpressions;
using AsmIDE;
using Xunit;

namespace AsmIDE.Tests
{
    public class HelpTexteTests
    {
        [Fact]
        public void SignedByteDivisionSamplesGiveWhatIdivGives()
        {
            // idiv bl truncates towards zero and gives the remainder the dividend's sign, as C# does.
            MatchCollection samples = Regex.Matches(HelpTexte.Div,
                @"mov ax,(-?\d+)[^\n]*\n\s*mov bl,(-?\d+)[^\n]*\n\s*idiv bl\s*\n\s*Erg: al=([0-9A-F]{2})h, ah=([0-9A-F]{2})h");
            Assert.Equal(3, samples.Count);
            foreach (Match sample in samples)
            {
                int dividend = int.Parse(sample.Groups[1].Value);
                int divisor = int.Parse(sample.Groups[2].Value);
                // The byte cast keeps the low eight bits, which is the two's-complement form that
                // AL shows. For example, -7 / 2 gives -3, which prints as FD, and -7 % 2 gives -1,
                // which prints as FF.
                Assert.Equal(((byte)(dividend / divisor)).ToString("X2"), sample.Groups[3].Value);
                Assert.Equal(((byte)(dividend % divisor)).ToString("X2"), sample.Groups[4].Value);
            }
        }
    }
}
