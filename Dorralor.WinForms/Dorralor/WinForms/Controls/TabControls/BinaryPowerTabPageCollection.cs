using System.Collections.ObjectModel;

namespace Dorralor.WinForms.Controls.TabControls;

/// <summary>
/// The pages of a BinaryPowerTabStrip, in header order. Adding a page hands it to the strip,
/// which parents and lays it out; removing one takes it away.
/// </summary>
public class BinaryPowerTabPageCollection : Collection<BinaryPowerTabPage>
{
    private readonly BinaryPowerTabStrip owner;

    internal BinaryPowerTabPageCollection(BinaryPowerTabStrip owner)
    {
        this.owner = owner;
    }

    public void AddRange(BinaryPowerTabPage[] pages)
    {
        foreach (var page in pages)
            Add(page);
    }

    protected override void InsertItem(int index, BinaryPowerTabPage page)
    {
        base.InsertItem(owner.NewlyAddedPagesAreLocatedAtLeftCorner ? 0 : index, page);
        owner.PageAdded(page);
    }

    protected override void RemoveItem(int index)
    {
        var page = this[index];
        base.RemoveItem(index);
        owner.PageRemoved(page, index);
    }

    internal void Move(int from, int to)
    {
        var page = Items[from];
        Items.RemoveAt(from);
        Items.Insert(to, page);
    }
}
