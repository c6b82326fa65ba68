/*
 * Integer combat formulas: an element multiplier given as a percent, and damage and heal results
 * that never go below 1.
 */
using UnityEngine;

public class CalculationMgr : XcSingleton< CalculationMgr >  
{
    public int GetAttributeValue(eATTRIBUTE _attackAttribute, eATTRIBUTE _defenceAttribute)
    {
        // Rules in order: no element on either side, or the same element, gives 100. Water does
        // 150 against fire and 50 against anything else. Fire does 150 against lighting and 50
        // otherwise. Any other attacker gives 100.
        if (_attackAttribute == eATTRIBUTE.none) { return 100; }
        if (_defenceAttribute == eATTRIBUTE.none) { return 100; }

        if (_attackAttribute == _defenceAttribute) { return 100; }

        if (_attackAttribute == eATTRIBUTE.water)
        {

            if (_defenceAttribute == eATTRIBUTE.fire) { return 150; }
            return 50;
        }
        if (_attackAttribute == eATTRIBUTE.fire)
        {
            if (_defenceAttribute == eATTRIBUTE.lighting)  { return 150; }
            return 50;
        }

        return 100;
    }

    public int GetDamage(int _attackDamage, int _attackApplyValue, int _defenceDamage, eATTRIBUTE _attackAttribute, eATTRIBUTE _defenceAttribute)
    {
        // Two percents multiply together, so the product is divided by 10000. For example, 200 ×
        // 120 × 150 / 10000 = 360, minus a defence of 50, gives 310. A result of zero or less
        // becomes 1.
        int value = _attackDamage * _attackApplyValue * GetAttributeValue(_attackAttribute, _defenceAttribute) / 10000 - _defenceDamage;
        if (0 >= value) { return 1; }
        return value;
    }

    public int GetDamage_buff(int _attackDamage, int _attackApplyValue)
    {
        // Integer percent scaling truncates, so 37 × 50 / 100 = 18.
        int value = _attackDamage * _attackApplyValue / 100;
        if (0 >= value) { return 1; }
        return value;
    }

    public int GetHeal(int _attackHeal, int _attackApplyValue)
    {
        int value = _attackHeal * _attackApplyValue / 100;
        if (0 >= value) { return 1; }
        return value;
    }
}
