/*
 * Formats a BigNumber for display by dividing it by the matching threshold and appending a short
 * scale suffix.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class SystemNumbers {
    /// <summary>
    /// Each branch spans from one threshold up to, but not including, the next. Values below
    /// _thousand, including negatives, return plain ToString. The quotient is rounded through
    /// BigNumber.Round with 3. Everything at or above _detsillion keeps the " D" suffix, with a
    /// leading part that can grow without limit.
    /// </summary>
    public static string RenameNumbers(BigNumber number) {
        if (number >= _thousand && number < _million) {
            return BigNumber.Round(number / _thousand, 3).ToString() + " K";
        }

        if (number >= _million && number < _billion) {
            return BigNumber.Round(number / _million, 3).ToString() + " M";
        }

        if (number >= _billion && number < _trillion) {
            return BigNumber.Round(number / _billion, 3).ToString() + " B";
        }

        if (number >= _trillion && number < _quadrillion) {
            return BigNumber.Round(number / _trillion, 3).ToString() + " T";
        }


        if (number >= _quadrillion && number<_quintillion) {
            return BigNumber.Round(number / _quadrillion, 3).ToString() + " Qd";
        }

        if (number >= _quintillion && number < _sextillion) {
            return BigNumber.Round(number / _quintillion, 3).ToString() + " Qn";
        }

        if (number >= _sextillion && number<_septillion) {
            return BigNumber.Round(number / _sextillion, 3).ToString() + " Sx";
        }

        if (number >= _septillion && number < _octillion) {
            return BigNumber.Round(number / _septillion, 3).ToString() + " Sp";
        }

        if (number >= _octillion && number < _nonillion) {
            return BigNumber.Round(number / _octillion, 3).ToString() + " O";
        }

        if (number >= _nonillion && number < _detsillion) {
            return BigNumber.Round(number / _nonillion, 3).ToString() + " N";
        }

        if (number >= _detsillion ) {
            return BigNumber.Round(number / _detsillion, 3).ToString() + " D";
        }

        return number.ToString();

    }

    /// <summary>
    /// Static fields initialize in textual order, so _base is set before the thresholds below use
    /// it. Each threshold is built from _base and a second argument running from 3 to 33 in steps
    /// of 3, in the same order RenameNumbers compares them.
    /// </summary>
    static readonly decimal _base = 10;
    static BigNumber _thousand = new BigNumber(_base, 3);
    static BigNumber _million = new BigNumber(_base, 6);
    static BigNumber _billion = new BigNumber(_base, 9);
    static BigNumber _trillion = new BigNumber(_base, 12);
    static BigNumber _quadrillion = new BigNumber(_base, 15);
    static BigNumber _quintillion = new BigNumber(_base, 18);
    static BigNumber _sextillion = new BigNumber(_base, 21);
    static BigNumber _septillion = new BigNumber(_base, 24);
    static BigNumber _octillion = new BigNumber(_base, 27);
    static BigNumber _nonillion = new BigNumber(_base, 30);
    static BigNumber _detsillion = new BigNumber(_base, 33);

}
