/*
 * Writes a category group view model and a page view model to one InMemorySerializerStream, then
 * reads them back in the same order into new instances. With DeepSerialize on, nested categories
 * and level slots return with their values; without it only GroupId and Active return, and the
 * collections of the instances being read are left as they were.
 */
using System.Linq;
using MatchThree;
using uFrame.Serialization;
using Xunit;

public class SerializationTests
{
    private static CategoryViewModel Category(int id)
    {
        // Every field gets a value other than its default, so restored values can be told apart
        // from fresh ones.
        return new CategoryViewModel(null) { Id = id, IsUnlocked = true, Progress = 5, PlayMode = CategoryPlayMode.Endless, Active = true, GroupId = 2 };
    }

    [Fact]
    public void DeepStreamsRestoreValuesCategoriesAndSlots()
    {
        var stream = new InMemorySerializerStream { DeepSerialize = true };
        var group = new CategoryGroupViewModel(null) { GroupId = 2, Name = "Solitaire" };
        group.Categories.Add(Category(0));
        group.Categories.Add(Category(1));
        group.Write(stream);
        var page = new PageViewModel(null) { Active = true };
        page.LevelSlots.Add(new LevelSlotViewModel(null) { Identifier = "slot" });
        page.Write(stream);

        var readGroup = new CategoryGroupViewModel(null);
        // The category already in the reading group is replaced, since only Ids 0 and 1 remain
        // after the read.
        readGroup.Categories.Add(Category(9));
        readGroup.Read(stream);
        var readPage = new PageViewModel(null);
        readPage.Read(stream);

        Assert.Equal(2, readGroup.GroupId);
        Assert.Equal("Solitaire", readGroup.Name);
        Assert.Equal(new[] { 0, 1 }, readGroup.Categories.Select(c => c.Id));
        var category = readGroup.Categories[1];
        Assert.True(category.IsUnlocked && category.Active);
        Assert.Equal(new[] { 5, 2 }, new[] { category.Progress, category.GroupId });
        Assert.Equal(CategoryPlayMode.Endless, category.PlayMode);
        Assert.True(readPage.Active);
        Assert.Equal("slot", Assert.Single(readPage.LevelSlots).Identifier);
    }

    [Fact]
    public void ShallowStreamsKeepOnlyGroupIdAndActive()
    {
        var stream = new InMemorySerializerStream();
        var group = new CategoryGroupViewModel(null) { GroupId = 3 };
        group.Categories.Add(Category(0));
        group.Write(stream);
        var page = new PageViewModel(null) { Active = true };
        page.LevelSlots.Add(new LevelSlotViewModel(null));
        page.Write(stream);

        var readGroup = new CategoryGroupViewModel(null);
        // In shallow mode this instance survives the read as the group's only category, and the
        // page keeps no slots.
        var kept = Category(7);
        readGroup.Categories.Add(kept);
        readGroup.Read(stream);
        var readPage = new PageViewModel(null);
        readPage.Read(stream);

        Assert.Equal(3, readGroup.GroupId);
        Assert.Same(kept, Assert.Single(readGroup.Categories));
        Assert.True(readPage.Active);
        Assert.Empty(readPage.LevelSlots);
    }
}
