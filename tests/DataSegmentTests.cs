/*
 * Checks that the unit scales Value for display: 123 shows as 12.3 and the limits −100 and 200
 * show as −10 and 20. Writing 12.34 back stores 123, and the range checks include both ends.
 */
using D6180;
using Xunit;

public class DataSegmentTests
{
    [Fact]
    public void ViewValueAndRangeFollowTheUnit()
    {
        var ds = new DataSegment("p", 123, -100, 200, false, new DataSegmentUnit("mm", "0.0", 1, 10, 1));

        Assert.Equal(12.3, ds.ViewValue);
        Assert.Equal(-10.0, ds.ViewMin);
        Assert.Equal(20.0, ds.ViewMax);

        ds.ViewValue = 12.34;
        Assert.Equal(123, ds.Value);

        Assert.True(ds.TryViewValueRange(-10.0));
        Assert.False(ds.TryViewValueRange(-10.1));
        Assert.True(ds.TryViewValueRange(20.0));
        Assert.False(ds.TryViewValueRange(20.1));

        ds.Value = 200;
        Assert.True(ds.IsRange);
        ds.Value = 201;
        Assert.False(ds.IsRange);
        ds.Value = -100;
        Assert.True(ds.IsRange);
        ds.Value = -101;
        Assert.False(ds.IsRange);
    }
}
