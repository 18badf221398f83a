/*
 * Turns goods and their amounts into player-facing text and UI elements, and registers both
 * helpers as singletons in the Bindito container. GoodDescriber localizes a good's plural name and
 * passes it with the amount to ResourceAmountFormatter. GoodItemFactory localizes the singular
 * display name and builds a bordered element from the amount, icon and name.
 */
using Timberborn.CoreUIT;
using Timberborn.Goods;
using Timberborn.Localization;
using UnityEngine.UIElements;
using Bindito.Core;


namespace Timberborn.GoodsUI
{
    public class GoodDescriber
    {
        readonly ILoc _loc;
        readonly ResourceAmountFormatter _resourceAmountFormatter;

        public GoodDescriber(ILoc loc, ResourceAmountFormatter resourceAmountFormatter)
        {
            _loc = loc;
            _resourceAmountFormatter = resourceAmountFormatter;
        }

        public string Describe(GoodSpecification goodSpecification)
        {
            // Uses the plural key, so the text reads as a plural name even when no amount
            // accompanies it.
            return _loc.T(goodSpecification.PluralDisplayNameLocKey);
        }

        public string Describe(GoodAmount goodAmount) 
        {
            // Reuses the plural overload, so a formatted amount always carries the plural name,
            // whatever the count.
            return _resourceAmountFormatter.Format(Describe(goodAmount.GoodSpecification), goodAmount.Amount);
        }
    }

    public class GoodItemFactory
    {
        private readonly DescribedAmountFactory _describedAmountFactory;
        
        private readonly ILoc _loc;
        
        public GoodItemFactory(DescribedAmountFactory describedAmountFactory, ILoc loc) {
            _describedAmountFactory = describedAmountFactory;
            _loc = loc;
        }

        public VisualElement Create(GoodAmount goodAmount) 
        {   string displayName = _loc.T(goodAmount.GoodSpecification.DisplayNameLocKey);

            // The amount is shown through plain ToString, not through ResourceAmountFormatter as
            // in GoodDescriber.
            return _describedAmountFactory.CreateBordered(goodAmount.Amount.ToString(), goodAmount.GoodSpecification.Icon, displayName);
        }
    }
    
    public class GoodsUIConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            // Each class is bound as a singleton, so every consumer shares one instance of each.
            containerDefinition.Bind<GoodDescriber>().AsSingleton();
            containerDefinition.Bind<GoodItemFactory>().AsSingleton();
        }
    }
}
