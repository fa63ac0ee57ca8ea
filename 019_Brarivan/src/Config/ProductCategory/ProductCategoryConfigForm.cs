/*
 * Modeless picker that loads the shop's categories through BrarivanClient while it is being
 * constructed. It then preselects the id it was given. The user's choice is exposed through
 * SelectedCategoryId, which the caller reads as the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;
using Brarivan.Client;

namespace Brarivan.Config.ProductCategory
{
  public partial class ProductCategoryConfigForm : Form
  {
    private readonly Context _brokerContext;
    private IdNamePair[] _categories;
    public string SelectedCategoryId { get; private set; }

    public ProductCategoryConfigForm(Context brokerContext, string selectedCategoryId)
    {
      InitializeComponent();
      _brokerContext = brokerContext;
      SelectedCategoryId = selectedCategoryId;
      SetupCategoryComboBox();
    }

    private void buttonSaveSelectedCategory_Click(object sender, EventArgs e)
    {
      // If nothing is selected, SelectedCategoryId becomes null.
      var c = (IdNamePair)comboBoxShopCategories?.SelectedItem;
      SelectedCategoryId = c?.id;
      Close();
    }


    private void buttonCancel_Click(object sender, EventArgs e)
    {
      Close();
      Dispose();
    }

    private IdNamePair[] GetCategoryItems()
    {
      IdNamePair[] result;
      try
      {
        var client = new BrarivanClient(_brokerContext);
        var categoryList = client.GetCategories();
        result = categoryList.Categories
              .Select(x => new IdNamePair(x.id.ToString(), x.name)).ToArray();
      }
      catch (Exception ex)
      {
        Helper.ErrorBox(ParentForm, ex);
        // On failure the error is shown and an empty array is returned, so the form still opens,
        // just with an empty list.
        result = Array.Empty<IdNamePair>();
      }

      return result;
    }

    private void SetupCategoryComboBox()
    {
      _categories = GetCategoryItems();
      comboBoxShopCategories.Items.AddRange(_categories);
      if (!string.IsNullOrWhiteSpace(SelectedCategoryId))
      {
        // Ids are compared as strings. If none matches, FirstOrDefault gives null and nothing is
        // selected.
        comboBoxShopCategories.SelectedItem = _categories.FirstOrDefault(x => x.id == SelectedCategoryId);
      }
    }
  }
}
