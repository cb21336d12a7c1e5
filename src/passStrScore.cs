namespace PassVolt
{
    //the conditions a password is scored on; each value is the weight it adds to the score.
    //PasswordStrength keys dictionaries by these, so the four character classes need distinct
    //weights: they share 28 points, so all six make 100 and a common password stays under 50
    enum passStrScore
    {
        LowerCase = 5,
        Digit = 6,
        UpperCase = 8,
        Symbol = 9,
        Length = 21,
        NotCommon = 51
    }
}
