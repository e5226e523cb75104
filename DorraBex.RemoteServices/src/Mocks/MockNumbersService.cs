/*
 * Implements INumbersService by drawing application numbers from one shared Random.
 */
using System;
using DorraBex.RemoteServices.Numbers;

namespace DorraBex.RemoteServices.Mocks
{
    public class MockNumbersService : INumbersService
    {
        private static readonly Random RandomSource = new Random();

        public string GetNewApplicationNumber()
        {
            // The upper bound is exclusive, so results run from 700000 to 7999999, six or seven
            // digits.
            return RandomSource.Next(700000, 8000000).ToString();
        }
    }
}
