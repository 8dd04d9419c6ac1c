/*
 * Checks the four APLClasses.Primitives parts, which are reached through extern aliases because
 * they share one namespace and class name. The checks cover index origin and migration level both
 * being 1, IndexGen giving 1-based indices with an empty result for 0, index vectors for shapes of
 * two or more lengths, and an ArgumentException-derived error for a negative length.
 */
extern alias P001;
extern alias P002;
extern alias P003;
extern alias P004;
using System;
using Xunit;

public class PrimitivesTests
{
    [Fact]
    public void Part001GivesIOMLAndIndices()
    {
        var p = new P001::APLClasses.Primitives();
        Assert.Equal(new[] { 1, 1 }, p.GetIOML());
        Assert.Equal(new[] { 1, 2, 3 }, p.IndexGen(3));
        Assert.Empty(p.IndexGen(0));
    }

    [Fact]
    public void Part002GivesIOMLAndIndicesOfEachRank()
    {
        var p = new P002::APLClasses.Primitives();
        Assert.Equal(new[] { 1, 1 }, p.GetIOML());
        Assert.Equal(new[] { 1, 2 }, p.IndexGen(2));
        int[,][] m = p.IndexGen(2, 3);
        Assert.Equal(new[] { 2, 3 }, new[] { m.GetLength(0), m.GetLength(1) });
        // Indices are 1-based, so row 1, column 0 holds (2 1) and row 0, column 2 holds (1 3).
        Assert.Equal(new[] { 2, 1 }, m[1, 0]);
        Assert.Equal(new[] { 1, 3 }, m[0, 2]);
        Array a = p.IndexGen(new[] { 2, 1, 2 });
        Assert.Equal(3, a.Rank);
        // In a 2-by-1-by-2 array, position (1, 0, 1) holds its own 1-based index vector, (2 1 2).
        Assert.Equal(new[] { 2, 1, 2 }, (int[])a.GetValue(1, 0, 1));
    }

    [Fact]
    public void Parts003And004GiveIndices()
    {
        Assert.Equal(new[] { 1, 2, 3, 4 }, new P003::APLClasses.Primitives().IndexGen(4));
        Assert.Equal(new[] { 1 }, new P004::APLClasses.Primitives().IndexGen(1));
    }

    [Fact]
    public void NegativeLengthThrows()
    {
        // ThrowsAny also passes for subclasses of ArgumentException.
        Assert.ThrowsAny<ArgumentException>(() => new P001::APLClasses.Primitives().IndexGen(-1));
        Assert.ThrowsAny<ArgumentException>(() => new P002::APLClasses.Primitives().IndexGen(2, -1));
    }
}
