using System.Linq;
using System.Windows.Forms;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 040: the spare bits page shows the rows of the layers the mapping carries, read from the mapping's name.
    /// </summary>
    public class DsnPdhClientTests
    {
        [Fact]
        public void TheSpareBitsPageShowsTheLayersOfTheMapping()
        {
            using (var form = new Form())
            {
                var page = new SpareBitsTxPage();
                form.Controls.Add(page);
                form.Show();

                page.SetMode(DsnPdhMapping.E4E3);

                Assert.Equal(new[] { "E4", "E3" }, page.Controls.OfType<Control>()
                    .Where(c => new[] { "E4", "E3", "E2", "E1" }.Contains(c.Text) && c.Visible).Select(c => c.Text));
            }
        }
    }
}
