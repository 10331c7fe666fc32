/*
 * Exposes a MySQL database as linq2db tables. Each accessor property pairs an entity type with a
 * table name made of the instance prefix plus a fixed suffix, so queries started from those
 * properties target the prefixed tables. Instances come either from an existing connection or from
 * Create. Create reads the configured connection string, checks the live schema to decide whether
 * PsProductAttribute.DateUpd is mapped, and passes the finished mapping schema in DataOptions.
 * Both constructors set the same long command timeout and register the same interceptor. Thin
 * generic wrappers then insert, update, delete and bulk-copy entities into an explicitly named
 * table, and run raw SQL, with ExecuteQuery first calling SshTunnel.EnsureConnected.
 */
using LinqToDB;
using LinqToDB.Configuration;
using LinqToDB.Data;
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Common;
using System.Windows.Controls;
using System.Windows;
using System.Text.RegularExpressions;
using LinqToDB.Mapping;
using MySqlConnector;
using System.Net.NetworkInformation;
using System.Data;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Derives from linq2db's DataConnection, so the inherited Insert, Update, Delete, Query and
    /// Execute calls used below run on this instance's connection. The members here add prefixed
    /// table naming and small wrappers on top of those calls.
    /// </summary>
    public class DataClassesPrestashop : LinqToDB.Data.DataConnection
    {
        /// <summary>
        /// Read once, when the instance is constructed, so later changes to Global.PsPrefix do not
        /// reach an existing instance. Each accessor below concatenates this field on every read.
        /// Assigning a new value on an instance therefore redirects all later accessor reads, while
        /// table objects already obtained keep the name they were built with.
        /// </summary>
        public string prefix = ZALTALOR.Core.Global.PsPrefix;
        /// <summary>
        /// Wraps an already created connection. MySqlTools.GetDataProvider is asked for the
        /// MySqlConnector-based provider with version auto-detection, and the same connection is
        /// passed both to that detection and to the base class. The argument is cast with as, so it
        /// is expected to be a DbConnection such as a MySqlConnection.
        /// </summary>
        public DataClassesPrestashop(System.Data.IDbConnection connection)
            : base(LinqToDB.DataProvider.MySql.MySqlTools.GetDataProvider(
                    LinqToDB.DataProvider.MySql.MySqlVersion.AutoDetect,
                    LinqToDB.DataProvider.MySql.MySqlProvider.MySqlConnector,
                    null,
                    connection as System.Data.Common.DbConnection,
                    null), connection as System.Data.Common.DbConnection)
        {
            // CommandTimeout is in seconds, so 36000 lets a single command run for up to ten hours
            // before it times out.
            this.CommandTimeout = 36000;
            // Attached per instance, so it is active for whatever this connection runs afterwards.
            // The options-based constructor attaches the same interceptor type, which keeps both
            // construction paths alike.
            this.AddInterceptor(new ZALTALOR.Core.PrestashopSessionModeInterceptor());
        }

        /// <summary>
        /// Used by Create. The options carry the connection string, the MySQL provider and the
        /// custom mapping schema, so the PsProductAttribute mapping built there applies to
        /// instances made this way.
        /// </summary>
        public DataClassesPrestashop(LinqToDB.DataOptions options) : base(options)
        {
            // Same timeout and interceptor as the connection-based constructor. Keep the two
            // constructors in step when changing either.
            this.CommandTimeout = 36000;
            this.AddInterceptor(new ZALTALOR.Core.PrestashopSessionModeInterceptor());
        }

        /// <summary>
        /// Every accessor follows this pattern: GetTable gives the entity's table as mapped, and
        /// TableName replaces its name with prefix plus the literal, evaluated anew on each
        /// property read. With a prefix of "ps_", this one targets "ps_access". Reading the
        /// property runs no SQL. The name is only checked by MySQL once a query built from it
        /// executes, so a table missing from the database fails at that point, not here.
        /// </summary>
        public ITable<PsAccess> PsAccess => TableName(GetTable<PsAccess>(), prefix + "access");
        public ITable<PsAccessory> PsAccessory => TableName(GetTable<PsAccessory>(), prefix + "accessory");
        public ITable<PsAddress> PsAddress => TableName(GetTable<PsAddress>(), prefix + "address");
        /// <summary>
        /// The property keeps the spelling PsAdMInFilter while the entity type is PsAdminFilter, so
        /// callers must use the property name exactly as written.
        /// </summary>
        public ITable<PsAdminFilter> PsAdMInFilter => TableName(GetTable<PsAdminFilter>(), prefix + "admin_filter");
        public ITable<PsAdvice> PsAdvice => TableName(GetTable<PsAdvice>(), prefix + "advice");
        public ITable<PsAdviceLang> PsAdviceLang => TableName(GetTable<PsAdviceLang>(), prefix + "advice_lang");
        public ITable<PsAlias> PsAlias => TableName(GetTable<PsAlias>(), prefix + "alias");
        public ITable<PsAttachment> PsAttachment => TableName(GetTable<PsAttachment>(), prefix + "attachment");
        public ITable<PsAttachmentLang> PsAttachmentLang => TableName(GetTable<PsAttachmentLang>(), prefix + "attachment_lang");
        public ITable<PsAttribute> PsAttribute => TableName(GetTable<PsAttribute>(), prefix + "attribute");
        public ITable<PsAttributeGroup> PsAttributeGroup => TableName(GetTable<PsAttributeGroup>(), prefix + "attribute_group");
        public ITable<PsAttributeGroupLang> PsAttributeGroupLang => TableName(GetTable<PsAttributeGroupLang>(), prefix + "attribute_group_lang");
        public ITable<PsAttributeGroupShop> PsAttributeGroupShop => TableName(GetTable<PsAttributeGroupShop>(), prefix + "attribute_group_shop");
        public ITable<PsAttributeImpact> PsAttributeImpact => TableName(GetTable<PsAttributeImpact>(), prefix + "attribute_impact");
        public ITable<PsAttributeLang> PsAttributeLang => TableName(GetTable<PsAttributeLang>(), prefix + "attribute_lang");
        public ITable<PsAttributeShop> PsAttributeShop => TableName(GetTable<PsAttributeShop>(), prefix + "attribute_shop");
        public ITable<PsAuthorizationRole> PsAuthorizationRole => TableName(GetTable<PsAuthorizationRole>(), prefix + "authorization_role");
        public ITable<PsBadge> PsBadge => TableName(GetTable<PsBadge>(), prefix + "badge");
        public ITable<PsBadgeLang> PsBadgeLang => TableName(GetTable<PsBadgeLang>(), prefix + "badge_lang");
        public ITable<PsCarrier> PsCarrier => TableName(GetTable<PsCarrier>(), prefix + "carrier");
        public ITable<PsCarrierGroup> PsCarrierGroup => TableName(GetTable<PsCarrierGroup>(), prefix + "carrier_group");
        public ITable<PsCarrierTaxRulesGroupShop> PsCarrierTaxRulesGroupShop => TableName(GetTable<PsCarrierTaxRulesGroupShop>(), prefix + "carrier_tax_rules_group_shop");
        public ITable<PsCarrierLang> PsCarrierLang => TableName(GetTable<PsCarrierLang>(), prefix + "carrier_lang");
        public ITable<PsCarrierShop> PsCarrierShop => TableName(GetTable<PsCarrierShop>(), prefix + "carrier_shop");
        public ITable<PsCarrierZone> PsCarrierZone => TableName(GetTable<PsCarrierZone>(), prefix + "carrier_zone");
        public ITable<PsCart> PsCart => TableName(GetTable<PsCart>(), prefix + "cart");
        public ITable<PsCartCartRule> PsCartCartRule => TableName(GetTable<PsCartCartRule>(), prefix + "cart_cart_rule");
        public ITable<PsCartProduct> PsCartProduct => TableName(GetTable<PsCartProduct>(), prefix + "cart_product");
        public ITable<PsCartRule> PsCartRule => TableName(GetTable<PsCartRule>(), prefix + "cart_rule");
        public ITable<PsCartRuleCarrier> PsCartRuleCarrier => TableName(GetTable<PsCartRuleCarrier>(), prefix + "cart_rule_carrier");
        public ITable<PsCartRuleCombination> PsCartRuleCombination => TableName(GetTable<PsCartRuleCombination>(), prefix + "cart_rule_combination");
        public ITable<PsCartRuleCountry> PsCartRuleCountry => TableName(GetTable<PsCartRuleCountry>(), prefix + "cart_rule_country");
        public ITable<PsCartRuleGroup> PsCartRuleGroup => TableName(GetTable<PsCartRuleGroup>(), prefix + "cart_rule_group");
        public ITable<PsCartRuleLang> PsCartRuleLang => TableName(GetTable<PsCartRuleLang>(), prefix + "cart_rule_lang");
        public ITable<PsCartRuleProductRule> PsCartRuleProductRule => TableName(GetTable<PsCartRuleProductRule>(), prefix + "cart_rule_product_rule");
        public ITable<PsCartRuleProductRuleGroup> PsCartRuleProductRuleGroup => TableName(GetTable<PsCartRuleProductRuleGroup>(), prefix + "cart_rule_product_rule_group");
        public ITable<PsCartRuleProductRuleValue> PsCartRuleProductRuleValue => TableName(GetTable<PsCartRuleProductRuleValue>(), prefix + "cart_rule_product_rule_value");
        public ITable<PsCartRuleShop> PsCartRuleShop => TableName(GetTable<PsCartRuleShop>(), prefix + "cart_rule_shop");
        public ITable<PsCategory> PsCategory => TableName(GetTable<PsCategory>(), prefix + "category");
        public ITable<PsCategoryGroup> PsCategoryGroup => TableName(GetTable<PsCategoryGroup>(), prefix + "category_group");
        public ITable<PsCategoryLang> PsCategoryLang => TableName(GetTable<PsCategoryLang>(), prefix + "category_lang");
        public ITable<PsCategoryProduct> PsCategoryProduct => TableName(GetTable<PsCategoryProduct>(), prefix + "category_product");
        public ITable<PsCategoryShop> PsCategoryShop => TableName(GetTable<PsCategoryShop>(), prefix + "category_shop");
        public ITable<PsCms> PsCms => TableName(GetTable<PsCms>(), prefix + "cms");
        public ITable<PsCmsCategory> PsCmsCategory => TableName(GetTable<PsCmsCategory>(), prefix + "cms_category");
        public ITable<PsCmsCategoryLang> PsCmsCategoryLang => TableName(GetTable<PsCmsCategoryLang>(), prefix + "cms_category_lang");
        public ITable<PsCmsCategoryShop> PsCmsCategoryShop => TableName(GetTable<PsCmsCategoryShop>(), prefix + "cms_category_shop");
        public ITable<PsCmsLang> PsCmsLang => TableName(GetTable<PsCmsLang>(), prefix + "cms_lang");
        public ITable<PsCmsRole> PsCmsRole => TableName(GetTable<PsCmsRole>(), prefix + "cms_role");
        public ITable<PsCmsRoleLang> PsCmsRoleLang => TableName(GetTable<PsCmsRoleLang>(), prefix + "cms_role_lang");
        public ITable<PsCmsShop> PsCmsShop => TableName(GetTable<PsCmsShop>(), prefix + "cms_shop");
        public ITable<PsCondition> PsCondition => TableName(GetTable<PsCondition>(), prefix + "condition");
        public ITable<PsConditionAdvice> PsConditionAdvice => TableName(GetTable<PsConditionAdvice>(), prefix + "condition_advice");
        public ITable<PsConditionBadge> PsConditionBadge => TableName(GetTable<PsConditionBadge>(), prefix + "condition_badge");
        public ITable<PsConfiguration> PsConfiguration => TableName(GetTable<PsConfiguration>(), prefix + "configuration");
        public ITable<PsConfigurationKpi> PsConfigurationKpi => TableName(GetTable<PsConfigurationKpi>(), prefix + "configuration_kpi");
        public ITable<PsConfigurationKpiLang> PsConfigurationKpiLang => TableName(GetTable<PsConfigurationKpiLang>(), prefix + "configuration_kpi_lang");
        public ITable<PsConfigurationLang> PsConfigurationLang => TableName(GetTable<PsConfigurationLang>(), prefix + "configuration_lang");
        public ITable<PsConnections> PsConnections => TableName(GetTable<PsConnections>(), prefix + "connections");
        public ITable<PsConnectionsPage> PsConnectionsPage => TableName(GetTable<PsConnectionsPage>(), prefix + "connections_page");
        public ITable<PsConnectionsSource> PsConnectionsSource => TableName(GetTable<PsConnectionsSource>(), prefix + "connections_source");
        public ITable<PsContact> PsContact => TableName(GetTable<PsContact>(), prefix + "contact");
        public ITable<PsContactLang> PsContactLang => TableName(GetTable<PsContactLang>(), prefix + "contact_lang");
        public ITable<PsContactShop> PsContactShop => TableName(GetTable<PsContactShop>(), prefix + "contact_shop");
        public ITable<PsCountry> PsCountry => TableName(GetTable<PsCountry>(), prefix + "country");
        public ITable<PsCountryLang> PsCountryLang => TableName(GetTable<PsCountryLang>(), prefix + "country_lang");
        public ITable<PsCountryShop> PsCountryShop => TableName(GetTable<PsCountryShop>(), prefix + "country_shop");
        public ITable<PsCurrency> PsCurrency => TableName(GetTable<PsCurrency>(), prefix + "currency");
        public ITable<PsCurrencyShop> PsCurrencyShop => TableName(GetTable<PsCurrencyShop>(), prefix + "currency_shop");
        public ITable<PsCustomer> PsCustomer => TableName(GetTable<PsCustomer>(), prefix + "customer");
        public ITable<PsCustomerGroup> PsCustomerGroup => TableName(GetTable<PsCustomerGroup>(), prefix + "customer_group");
        public ITable<PsCustomerMessage> PsCustomerMessage => TableName(GetTable<PsCustomerMessage>(), prefix + "customer_message");
        public ITable<PsCustomerMessageSyncImap> PsCustomerMessageSyncImap => TableName(GetTable<PsCustomerMessageSyncImap>(), prefix + "customer_message_sync_imap");
        public ITable<PsCustomerThread> PsCustomerThread => TableName(GetTable<PsCustomerThread>(), prefix + "customer_thread");
        public ITable<PsCustomization> PsCustomization => TableName(GetTable<PsCustomization>(), prefix + "customization");
        public ITable<PsCustomizationField> PsCustomizationField => TableName(GetTable<PsCustomizationField>(), prefix + "customization_field");
        public ITable<PsCustomizationFieldLang> PsCustomizationFieldLang => TableName(GetTable<PsCustomizationFieldLang>(), prefix + "customization_field_lang");
        public ITable<PsCustomizedData> PsCustomizedData => TableName(GetTable<PsCustomizedData>(), prefix + "customized_data");
        public ITable<PsDateRange> PsDateRange => TableName(GetTable<PsDateRange>(), prefix + "date_range");
        public ITable<PsDelivery> PsDelivery => TableName(GetTable<PsDelivery>(), prefix + "delivery");
        public ITable<PsEmailSubscription> PsEmailSubscription => TableName(GetTable<PsEmailSubscription>(), prefix + "email_subscription");
        public ITable<PsEmployee> PsEmployee => TableName(GetTable<PsEmployee>(), prefix + "employee");
        public ITable<PsEmployeeShop> PsEmployeeShop => TableName(GetTable<PsEmployeeShop>(), prefix + "employee_shop");
        public ITable<PsFeature> PsFeature => TableName(GetTable<PsFeature>(), prefix + "feature");
        public ITable<PsFeatureLang> PsFeatureLang => TableName(GetTable<PsFeatureLang>(), prefix + "feature_lang");
        public ITable<PsFeatureProduct> PsFeatureProduct => TableName(GetTable<PsFeatureProduct>(), prefix + "feature_product");
        public ITable<PsFeatureShop> PsFeatureShop => TableName(GetTable<PsFeatureShop>(), prefix + "feature_shop");
        public ITable<PsFeatureValue> PsFeatureValue => TableName(GetTable<PsFeatureValue>(), prefix + "feature_value");
        public ITable<PsFeatureValueLang> PsFeatureValueLang => TableName(GetTable<PsFeatureValueLang>(), prefix + "feature_value_lang");
        public ITable<PsGender> PsGender => TableName(GetTable<PsGender>(), prefix + "gender");
        public ITable<PsGenderLang> PsGenderLang => TableName(GetTable<PsGenderLang>(), prefix + "gender_lang");
        public ITable<PsGroup> PsGroup => TableName(GetTable<PsGroup>(), prefix + "group");
        public ITable<PsGroupLang> PsGroupLang => TableName(GetTable<PsGroupLang>(), prefix + "group_lang");
        public ITable<PsGroupReduction> PsGroupReduction => TableName(GetTable<PsGroupReduction>(), prefix + "group_reduction");
        public ITable<PsGroupShop> PsGroupShop => TableName(GetTable<PsGroupShop>(), prefix + "group_shop");
        public ITable<PsGuest> PsGuest => TableName(GetTable<PsGuest>(), prefix + "guest");
        public ITable<PsHomeslider> PsHomeslider => TableName(GetTable<PsHomeslider>(), prefix + "homeslider");
        public ITable<PsHomesliderSlides> PsHomesliderSlides => TableName(GetTable<PsHomesliderSlides>(), prefix + "homeslider_slides");
        public ITable<PsHomesliderSlidesLang> PsHomesliderSlidesLang => TableName(GetTable<PsHomesliderSlidesLang>(), prefix + "homeslider_slides_lang");
        public ITable<PsHook> PsHook => TableName(GetTable<PsHook>(), prefix + "hook");
        public ITable<PsHookAlias> PsHookAlias => TableName(GetTable<PsHookAlias>(), prefix + "hook_alias");
        public ITable<PsHookModule> PsHookModule => TableName(GetTable<PsHookModule>(), prefix + "hook_module");
        public ITable<PsHookModuleExceptions> PsHookModuleExceptions => TableName(GetTable<PsHookModuleExceptions>(), prefix + "hook_module_exceptions");
        public ITable<PsImage> PsImage => TableName(GetTable<PsImage>(), prefix + "image");
        public ITable<PsImageLang> PsImageLang => TableName(GetTable<PsImageLang>(), prefix + "image_lang");
        public ITable<PsImageShop> PsImageShop => TableName(GetTable<PsImageShop>(), prefix + "image_shop");
        public ITable<PsImageType> PsImageType => TableName(GetTable<PsImageType>(), prefix + "image_type");
        public ITable<PsImportMatch> PsImportMatch => TableName(GetTable<PsImportMatch>(), prefix + "import_match");
        public ITable<PsInfo> PsInfo => TableName(GetTable<PsInfo>(), prefix + "info");
        public ITable<PsInfoLang> PsInfoLang => TableName(GetTable<PsInfoLang>(), prefix + "info_lang");
        public ITable<PsLang> PsLang => TableName(GetTable<PsLang>(), prefix + "lang");
        public ITable<PsLangShop> PsLangShop => TableName(GetTable<PsLangShop>(), prefix + "lang_shop");
        public ITable<PsLayeredCategory> PsLayeredCategory => TableName(GetTable<PsLayeredCategory>(), prefix + "layered_category");
        public ITable<PsLayeredFilter> PsLayeredFilter => TableName(GetTable<PsLayeredFilter>(), prefix + "layered_filter");
        public ITable<PsLayeredFilterShop> PsLayeredFilterShop => TableName(GetTable<PsLayeredFilterShop>(), prefix + "layered_filter_shop");
        public ITable<PsLayeredIndexableAttributeGroup> PsLayeredIndexableAttributeGroup => TableName(GetTable<PsLayeredIndexableAttributeGroup>(), prefix + "layered_indexable_attribute_group");
        public ITable<PsLayeredIndexableAttributeGroupLangValue> PsLayeredIndexableAttributeGroupLangValue => TableName(GetTable<PsLayeredIndexableAttributeGroupLangValue>(), prefix + "layered_indexable_attribute_group_lang_value");
        public ITable<PsLayeredIndexableAttributeLangValue> PsLayeredIndexableAttributeLangValue => TableName(GetTable<PsLayeredIndexableAttributeLangValue>(), prefix + "layered_indexable_attribute_lang_value");
        public ITable<PsLayeredIndexableFeature> PsLayeredIndexableFeature => TableName(GetTable<PsLayeredIndexableFeature>(), prefix + "layered_indexable_feature");
        public ITable<PsLayeredIndexableFeatureLangValue> PsLayeredIndexableFeatureLangValue => TableName(GetTable<PsLayeredIndexableFeatureLangValue>(), prefix + "layered_indexable_feature_lang_value");
        public ITable<PsLayeredIndexableFeatureValueLangValue> PsLayeredIndexableFeatureValueLangValue => TableName(GetTable<PsLayeredIndexableFeatureValueLangValue>(), prefix + "layered_indexable_feature_value_lang_value");
        public ITable<PsLayeredPriceIndex> PsLayeredPriceIndex => TableName(GetTable<PsLayeredPriceIndex>(), prefix + "layered_price_index");
        public ITable<PsLayeredProductAttribute> PsLayeredProductAttribute => TableName(GetTable<PsLayeredProductAttribute>(), prefix + "layered_product_attribute");
        public ITable<PsLinkBlock> PsLinkBlock => TableName(GetTable<PsLinkBlock>(), prefix + "link_block");
        public ITable<PsLinkBlockLang> PsLinkBlockLang => TableName(GetTable<PsLinkBlockLang>(), prefix + "link_block_lang");
        public ITable<PsLinkBlockShop> PsLinkBlockShop => TableName(GetTable<PsLinkBlockShop>(), prefix + "link_block_shop");
        /// <summary>
        /// The literal joins the words. The splitting rule of GetFullTableName would turn
        /// LinksMenuTop into "links_menu_top", not "linksmenutop", so this name cannot be derived
        /// from the class name and must stay literal.
        /// </summary>
        public ITable<PsLinksMenuTop> PsLinksMenuTop => TableName(GetTable<PsLinksMenuTop>(), prefix + "linksmenutop");
        public ITable<PsLinksMenuTopLang> PsLinksMenuTopLang => TableName(GetTable<PsLinksMenuTopLang>(), prefix + "linksmenutop_lang");
        public ITable<PsLog> PsLog => TableName(GetTable<PsLog>(), prefix + "log");
        public ITable<PsMail> PsMail => TableName(GetTable<PsMail>(), prefix + "mail");
        public ITable<PsManufacturer> PsManufacturer => TableName(GetTable<PsManufacturer>(), prefix + "manufacturer");
        public ITable<PsManufacturerLang> PsManufacturerLang => TableName(GetTable<PsManufacturerLang>(), prefix + "manufacturer_lang");
        public ITable<PsManufacturerShop> PsManufacturerShop => TableName(GetTable<PsManufacturerShop>(), prefix + "manufacturer_shop");
        /// <summary>
        /// The name must stay explicit here. The class name PsMemcachedServers alone does not
        /// give "memcached_servers".
        /// </summary>
        public ITable<PsMemcachedServers> PsMemcachedServers => TableName(GetTable<PsMemcachedServers>(), prefix + "memcached_servers");
        public ITable<PsMessage> PsMessage => TableName(GetTable<PsMessage>(), prefix + "message");
        /// <summary>
        /// The class name PsMessageReaded alone does not give "message_readed", so the literal
        /// is kept.
        /// </summary>
        public ITable<PsMessageReaded> PsMessageReaded => TableName(GetTable<PsMessageReaded>(), prefix + "message_readed");
        public ITable<PsMeta> PsMeta => TableName(GetTable<PsMeta>(), prefix + "meta");
        public ITable<PsMetaLang> PsMetaLang => TableName(GetTable<PsMetaLang>(), prefix + "meta_lang");
        public ITable<PsModule> PsModule => TableName(GetTable<PsModule>(), prefix + "module");
        public ITable<PsModuleAccess> PsModuleAccess => TableName(GetTable<PsModuleAccess>(), prefix + "module_access");
        public ITable<PsModuleCarrier> PsModuleCarrier => TableName(GetTable<PsModuleCarrier>(), prefix + "module_carrier");
        public ITable<PsModuleCountry> PsModuleCountry => TableName(GetTable<PsModuleCountry>(), prefix + "module_country");
        public ITable<PsModuleCurrency> PsModuleCurrency => TableName(GetTable<PsModuleCurrency>(), prefix + "module_currency");
        public ITable<PsModuleGroup> PsModuleGroup => TableName(GetTable<PsModuleGroup>(), prefix + "module_group");
        public ITable<PsModuleHistory> PsModuleHistory => TableName(GetTable<PsModuleHistory>(), prefix + "module_history");
        public ITable<PsModulePreference> PsModulePreference => TableName(GetTable<PsModulePreference>(), prefix + "module_preference");
        public ITable<PsModuleShop> PsModuleShop => TableName(GetTable<PsModuleShop>(), prefix + "module_shop");
        public ITable<PsOperatingSystem> PsOperatingSystem => TableName(GetTable<PsOperatingSystem>(), prefix + "operating_system");
        public ITable<PsOrderCarrier> PsOrderCarrier => TableName(GetTable<PsOrderCarrier>(), prefix + "order_carrier");
        public ITable<PsOrderCartRule> PsOrderCartRule => TableName(GetTable<PsOrderCartRule>(), prefix + "order_cart_rule");
        public ITable<PsOrderDetail> PsOrderDetail => TableName(GetTable<PsOrderDetail>(), prefix + "order_detail");
        public ITable<PsOrderDetailTax> PsOrderDetailTax => TableName(GetTable<PsOrderDetailTax>(), prefix + "order_detail_tax");
        public ITable<PsOrderHistory> PsOrderHistory => TableName(GetTable<PsOrderHistory>(), prefix + "order_history");
        public ITable<PsOrderInvoice> PsOrderInvoice => TableName(GetTable<PsOrderInvoice>(), prefix + "order_invoice");
        public ITable<PsOrderInvoicePayment> PsOrderInvoicePayment => TableName(GetTable<PsOrderInvoicePayment>(), prefix + "order_invoice_payment");
        public ITable<PsOrderInvoiceTax> PsOrderInvoiceTax => TableName(GetTable<PsOrderInvoiceTax>(), prefix + "order_invoice_tax");
        public ITable<PsOrderMessage> PsOrderMessage => TableName(GetTable<PsOrderMessage>(), prefix + "order_message");
        public ITable<PsOrderMessageLang> PsOrderMessageLang => TableName(GetTable<PsOrderMessageLang>(), prefix + "order_message_lang");
        public ITable<PsOrderPayment> PsOrderPayment => TableName(GetTable<PsOrderPayment>(), prefix + "order_payment");
        public ITable<PsOrderReturn> PsOrderReturn => TableName(GetTable<PsOrderReturn>(), prefix + "order_return");
        public ITable<PsOrderReturnDetail> PsOrderReturnDetail => TableName(GetTable<PsOrderReturnDetail>(), prefix + "order_return_detail");
        public ITable<PsOrderReturnState> PsOrderReturnState => TableName(GetTable<PsOrderReturnState>(), prefix + "order_return_state");
        public ITable<PsOrderReturnStateLang> PsOrderReturnStateLang => TableName(GetTable<PsOrderReturnStateLang>(), prefix + "order_return_state_lang");
        public ITable<PsOrders> PsOrders => TableName(GetTable<PsOrders>(), prefix + "orders");
        public ITable<PsOrderSlip> PsOrderSlip => TableName(GetTable<PsOrderSlip>(), prefix + "order_slip");
        public ITable<PsOrderSlipDetail> PsOrderSlipDetail => TableName(GetTable<PsOrderSlipDetail>(), prefix + "order_slip_detail");
        public ITable<PsOrderSlipDetailTax> PsOrderSlipDetailTax => TableName(GetTable<PsOrderSlipDetailTax>(), prefix + "order_slip_detail_tax");
        public ITable<PsOrderState> PsOrderState => TableName(GetTable<PsOrderState>(), prefix + "order_state");
        public ITable<PsOrderStateLang> PsOrderStateLang => TableName(GetTable<PsOrderStateLang>(), prefix + "order_state_lang");
        public ITable<PsPack> PsPack => TableName(GetTable<PsPack>(), prefix + "pack");
        public ITable<PsPage> PsPage => TableName(GetTable<PsPage>(), prefix + "page");
        public ITable<PsPageNotFound> PsPageNotFound => TableName(GetTable<PsPageNotFound>(), prefix + "page_not_found");
        public ITable<PsPageType> PsPageType => TableName(GetTable<PsPageType>(), prefix + "page_type");
        public ITable<PsPageViewed> PsPageViewed => TableName(GetTable<PsPageViewed>(), prefix + "page_viewed");
        public ITable<PsProduct> PsProduct => TableName(GetTable<PsProduct>(), prefix + "product");
        public ITable<PsProductAttachment> PsProductAttachment => TableName(GetTable<PsProductAttachment>(), prefix + "product_attachment");
        /// <summary>
        /// Create also maps PsProductAttribute fluently to Global.PsPrefix + "product_attribute".
        /// This accessor sets the name again from the instance prefix, so the two agree as long as
        /// the instance prefix equals Global.PsPrefix.
        /// </summary>
        public ITable<PsProductAttribute> PsProductAttribute => TableName(GetTable<PsProductAttribute>(), prefix + "product_attribute");
        public ITable<PsProductAttributeCombination> PsProductAttributeCombination => TableName(GetTable<PsProductAttributeCombination>(), prefix + "product_attribute_combination");
        public ITable<PsProductAttributeImage> PsProductAttributeImage => TableName(GetTable<PsProductAttributeImage>(), prefix + "product_attribute_image");
        public ITable<PsProductAttributeLang> PsProductAttributeLang => TableName(GetTable<PsProductAttributeLang>(), prefix + "product_attribute_lang");
        public ITable<PsProductAttributeShop> PsProductAttributeShop => TableName(GetTable<PsProductAttributeShop>(), prefix + "product_attribute_shop");
        public ITable<PsProductCarrier> PsProductCarrier => TableName(GetTable<PsProductCarrier>(), prefix + "product_carrier");
        public ITable<PsProductCountryTax> PsProductCountryTax => TableName(GetTable<PsProductCountryTax>(), prefix + "product_country_tax");
        public ITable<PsProductDownload> PsProductDownload => TableName(GetTable<PsProductDownload>(), prefix + "product_download");
        public ITable<PsProductGroupReductionCache> PsProductGroupReductionCache => TableName(GetTable<PsProductGroupReductionCache>(), prefix + "product_group_reduction_cache");
        public ITable<PsProductLang> PsProductLang => TableName(GetTable<PsProductLang>(), prefix + "product_lang");
        public ITable<PsProductSale> PsProductSale => TableName(GetTable<PsProductSale>(), prefix + "product_sale");
        public ITable<PsProductShop> PsProductShop => TableName(GetTable<PsProductShop>(), prefix + "product_shop");
        public ITable<PsProductSupplier> PsProductSupplier => TableName(GetTable<PsProductSupplier>(), prefix + "product_supplier");
        public ITable<PsProductTag> PsProductTag => TableName(GetTable<PsProductTag>(), prefix + "product_tag");
        public ITable<PsProfile> PsProfile => TableName(GetTable<PsProfile>(), prefix + "profile");
        public ITable<PsProfileLang> PsProfileLang => TableName(GetTable<PsProfileLang>(), prefix + "profile_lang");
        public ITable<PsQuickAccess> PsQuickAccess => TableName(GetTable<PsQuickAccess>(), prefix + "quick_access");
        public ITable<PsQuickAccessLang> PsQuickAccessLang => TableName(GetTable<PsQuickAccessLang>(), prefix + "quick_access_lang");
        public ITable<PsRangePrice> PsRangePrice => TableName(GetTable<PsRangePrice>(), prefix + "range_price");
        public ITable<PsRangeWeight> PsRangeWeight => TableName(GetTable<PsRangeWeight>(), prefix + "range_weight");
        /// <summary>
        /// Here the literal itself begins with "ps", so with a prefix of "ps_" the table is
        /// "ps_psreassurance". The class-name rule, after stripping Ps, would give only
        /// "reassurance".
        /// </summary>
        public ITable<PsReassurance> PsReassurance => TableName(GetTable<PsReassurance>(), prefix + "psreassurance");
        public ITable<PsReassuranceLang> PsReassuranceLang => TableName(GetTable<PsReassuranceLang>(), prefix + "psreassurance_lang");
        /// <summary>
        /// Acronyms break the class-name rule. RequestSQL would become "request_s_q_l", because
        /// every capital after the first gets its own underscore, so the literal "request_sql" is
        /// required.
        /// </summary>
        public ITable<PsRequestSQL> PsRequestSQL => TableName(GetTable<PsRequestSQL>(), prefix + "request_sql");
        public ITable<PsRequiredField> PsRequiredField => TableName(GetTable<PsRequiredField>(), prefix + "required_field");
        public ITable<PsRisk> PsRisk => TableName(GetTable<PsRisk>(), prefix + "risk");
        public ITable<PsRiskLang> PsRiskLang => TableName(GetTable<PsRiskLang>(), prefix + "risk_lang");
        public ITable<PsSearchEngine> PsSearchEngine => TableName(GetTable<PsSearchEngine>(), prefix + "search_engine");
        public ITable<PsSearchIndex> PsSearchIndex => TableName(GetTable<PsSearchIndex>(), prefix + "search_index");
        public ITable<PsSearchWord> PsSearchWord => TableName(GetTable<PsSearchWord>(), prefix + "search_word");
        public ITable<PsSekeyword> PsSekeyword => TableName(GetTable<PsSekeyword>(), prefix + "sekeyword");
        public ITable<PsShopGroup> PsShopGroup => TableName(GetTable<PsShopGroup>(), prefix + "shop_group");
        public ITable<PsShopUrl> PsShopUrl => TableName(GetTable<PsShopUrl>(), prefix + "shop_url");
        public ITable<PsSmartyCache> PsSmartyCache => TableName(GetTable<PsSmartyCache>(), prefix + "smarty_cache");
        public ITable<PsSmartyLastFlush> PsSmartyLastFlush => TableName(GetTable<PsSmartyLastFlush>(), prefix + "smarty_last_flush");
        public ITable<PsSmartyLazyCache> PsSmartyLazyCache => TableName(GetTable<PsSmartyLazyCache>(), prefix + "smarty_lazy_cache");
        public ITable<PsSpecificPrice> PsSpecificPrice => TableName(GetTable<PsSpecificPrice>(), prefix + "specific_price");
        public ITable<PsSpecificPricePriority> PsSpecificPricePriority => TableName(GetTable<PsSpecificPricePriority>(), prefix + "specific_price_priority");
        public ITable<PsSpecificPriceRule> PsSpecificPriceRule => TableName(GetTable<PsSpecificPriceRule>(), prefix + "specific_price_rule");
        public ITable<PsSpecificPriceRuleCondition> PsSpecificPriceRuleCondition => TableName(GetTable<PsSpecificPriceRuleCondition>(), prefix + "specific_price_rule_condition");
        public ITable<PsSpecificPriceRuleConditionGroup> PsSpecificPriceRuleConditionGroup => TableName(GetTable<PsSpecificPriceRuleConditionGroup>(), prefix + "specific_price_rule_condition_group");
        public ITable<PsState> PsState => TableName(GetTable<PsState>(), prefix + "state");
        public ITable<PsStatsSearch> PsStatsSearch => TableName(GetTable<PsStatsSearch>(), prefix + "stats_search");
        public ITable<PsStock> PsStock => TableName(GetTable<PsStock>(), prefix + "stock");
        public ITable<PsStockAvailable> PsStockAvailable => TableName(GetTable<PsStockAvailable>(), prefix + "stock_available");
        public ITable<PsStockMvt> PsStockMvt => TableName(GetTable<PsStockMvt>(), prefix + "stock_mvt");
        public ITable<PsStockMvtReason> PsStockMvtReason => TableName(GetTable<PsStockMvtReason>(), prefix + "stock_mvt_reason");
        public ITable<PsStockMvtReasonLang> PsStockMvtReasonLang => TableName(GetTable<PsStockMvtReasonLang>(), prefix + "stock_mvt_reason_lang");
        public ITable<PsStore> PsStore => TableName(GetTable<PsStore>(), prefix + "store");
        public ITable<PsStoreShop> PsStoreShop => TableName(GetTable<PsStoreShop>(), prefix + "store_shop");
        public ITable<PsSupplier> PsSupplier => TableName(GetTable<PsSupplier>(), prefix + "supplier");
        public ITable<PsSupplierLang> PsSupplierLang => TableName(GetTable<PsSupplierLang>(), prefix + "supplier_lang");
        public ITable<PsSupplierShop> PsSupplierShop => TableName(GetTable<PsSupplierShop>(), prefix + "supplier_shop");
        public ITable<PsSupplyOrder> PsSupplyOrder => TableName(GetTable<PsSupplyOrder>(), prefix + "supply_order");
        public ITable<PsSupplyOrderDetail> PsSupplyOrderDetail => TableName(GetTable<PsSupplyOrderDetail>(), prefix + "supply_order_detail");
        public ITable<PsSupplyOrderHistory> PsSupplyOrderHistory => TableName(GetTable<PsSupplyOrderHistory>(), prefix + "supply_order_history");
        public ITable<PsSupplyOrderReceiptHistory> PsSupplyOrderReceiptHistory => TableName(GetTable<PsSupplyOrderReceiptHistory>(), prefix + "supply_order_receipt_history");
        public ITable<PsSupplyOrderState> PsSupplyOrderState => TableName(GetTable<PsSupplyOrderState>(), prefix + "supply_order_state");
        public ITable<PsSupplyOrderStateLang> PsSupplyOrderStateLang => TableName(GetTable<PsSupplyOrderStateLang>(), prefix + "supply_order_state_lang");
        public ITable<PsTab> PsTab => TableName(GetTable<PsTab>(), prefix + "tab");
        public ITable<PsTabAdvice> PsTabAdvice => TableName(GetTable<PsTabAdvice>(), prefix + "tab_advice");
        public ITable<PsTabLang> PsTabLang => TableName(GetTable<PsTabLang>(), prefix + "tab_lang");
        public ITable<PsTabModulePreference> PsTabModulePreference => TableName(GetTable<PsTabModulePreference>(), prefix + "tab_module_preference");
        public ITable<PsTag> PsTag => TableName(GetTable<PsTag>(), prefix + "tag");
        public ITable<PsTagCount> PsTagCount => TableName(GetTable<PsTagCount>(), prefix + "tag_count");
        public ITable<PsTax> PsTax => TableName(GetTable<PsTax>(), prefix + "tax");
        public ITable<PsTaxLang> PsTaxLang => TableName(GetTable<PsTaxLang>(), prefix + "tax_lang");
        public ITable<PsTaxRule> PsTaxRule => TableName(GetTable<PsTaxRule>(), prefix + "tax_rule");
        public ITable<PsTaxRulesGroup> PsTaxRulesGroup => TableName(GetTable<PsTaxRulesGroup>(), prefix + "tax_rules_group");
        public ITable<PsTaxRulesGroupShop> PsTaxRulesGroupShop => TableName(GetTable<PsTaxRulesGroupShop>(), prefix + "tax_rules_group_shop");
        public ITable<PsTimezone> PsTimezone => TableName(GetTable<PsTimezone>(), prefix + "timezone");
        public ITable<PsTranslation> PsTranslation => TableName(GetTable<PsTranslation>(), prefix + "translation");
        public ITable<PsWarehouse> PsWarehouse => TableName(GetTable<PsWarehouse>(), prefix + "warehouse");
        public ITable<PsWarehouseCarrier> PsWarehouseCarrier => TableName(GetTable<PsWarehouseCarrier>(), prefix + "warehouse_carrier");
        public ITable<PsWarehouseProductLocation> PsWarehouseProductLocation => TableName(GetTable<PsWarehouseProductLocation>(), prefix + "warehouse_product_location");
        public ITable<PsWarehouseShop> PsWarehouseShop => TableName(GetTable<PsWarehouseShop>(), prefix + "warehouse_shop");
        public ITable<PsWebBrowser> PsWebBrowser => TableName(GetTable<PsWebBrowser>(), prefix + "web_browser");
        /// <summary>
        /// WebServiceAccount would split into "web_service_account". The literal writes
        /// "webservice" as one word, as do the two webservice accessors that follow.
        /// </summary>
        public ITable<PsWebServiceAccount> PsWebServiceAccount => TableName(GetTable<PsWebServiceAccount>(), prefix + "webservice_account");
        public ITable<PsWebServiceAccountShop> PsWebServiceAccountShop => TableName(GetTable<PsWebServiceAccountShop>(), prefix + "webservice_account_shop");
        public ITable<PsWebServicePermission> PsWebServicePermission => TableName(GetTable<PsWebServicePermission>(), prefix + "webservice_permission");
        public ITable<PsZone> PsZone => TableName(GetTable<PsZone>(), prefix + "zone");
        public ITable<PsZoneShop> PsZoneShop => TableName(GetTable<PsZoneShop>(), prefix + "zone_shop");
        public ITable<PsShipment> PsShipment => TableName(GetTable<PsShipment>(), prefix + "shipment");
        public ITable<PsShipmentProduct> PsShipmentProduct => TableName(GetTable<PsShipmentProduct>(), prefix + "shipment_product");
        public ITable<PsCustomerFeature> PsCustomerFeature => TableName(GetTable<PsCustomerFeature>(), prefix + "customer_feature");
        public ITable<PsCustomerFeatureCustomer> PsCustomerFeatureCustomer => TableName(GetTable<PsCustomerFeatureCustomer>(), prefix + "customer_feature_customer");
        public ITable<PsCustomerFeatureLang> PsCustomerFeatureLang => TableName(GetTable<PsCustomerFeatureLang>(), prefix + "customer_feature_lang");
        public ITable<PsCustomerFeatureShop> PsCustomerFeatureShop => TableName(GetTable<PsCustomerFeatureShop>(), prefix + "customer_feature_shop");
        public ITable<PsCustomerFeatureValue> PsCustomerFeatureValue => TableName(GetTable<PsCustomerFeatureValue>(), prefix + "customer_feature_value");
        public ITable<PsCustomerFeatureValueLang> PsCustomerFeatureValueLang => TableName(GetTable<PsCustomerFeatureValueLang>(), prefix + "customer_feature_value_lang");
        /// <summary>
        /// OleaPromo splits to "olea_promo" under the class-name rule, but the table word is
        /// "oleapromo". All three of these accessors therefore spell the literal by hand.
        /// </summary>
        public ITable<PsOleaPromo> PsOleaPromo => TableName(GetTable<PsOleaPromo>(), prefix + "oleapromo");
        public ITable<PsOleaPromoLang> PsOleaPromoLang => TableName(GetTable<PsOleaPromoLang>(), prefix + "oleapromo_lang");
        public ITable<PsOleaPromoShop> PsOleaPromoShop => TableName(GetTable<PsOleaPromoShop>(), prefix + "oleapromo_shop"); 
        /// <summary>
        /// CartPreOrder would give "cart_pre_order", while the literal is "cart_preorder".
        /// </summary>
        public ITable<PsCartPreOrder> PsCartPreOrder => TableName(GetTable<PsCartPreOrder>(), prefix + "cart_preorder");
        public ITable<PsGardeniaInvoiceHistory> PsGardeniaInvoiceHistory => TableName(GetTable<PsGardeniaInvoiceHistory>(), prefix + "gardenia_invoice_history");
        public ITable<PsGardeniaCommandeOuverteEntete> PsGardeniaCommandeOuverteEntete => TableName(GetTable<PsGardeniaCommandeOuverteEntete>(), prefix + "gardenia_commande_ouverte_entete");
        public ITable<PsGardeniaCommandeOuverteLigne> PsGardeniaCommandeOuverteLigne => TableName(GetTable<PsGardeniaCommandeOuverteLigne>(), prefix + "gardenia_commande_ouverte_ligne");
        public ITable<PsGardeniaStock> PsGardeniaStock => TableName(GetTable<PsGardeniaStock>(), prefix + "gardenia_stock");
        public ITable<PsGardeniaCustomerCollaborateur> PsGardeniaCustomerCollaborateur => TableName(GetTable<PsGardeniaCustomerCollaborateur>(), prefix + "gardenia_customer_collaborateur");
        public ITable<PsGardeniaCustomerPayement> PsGardeniaCustomerPayement => TableName(GetTable<PsGardeniaCustomerPayement>(), prefix + "gardenia_customer_payement");
        public ITable<PsGardeniaCustomerOutstanding> PsGardeniaCustomerOutstanding => TableName(GetTable<PsGardeniaCustomerOutstanding>(), prefix + "gardenia_customer_outstanding");
        public ITable<PsCustomerInfo> PsCustomerInfo => TableName(GetTable<PsCustomerInfo>(), prefix + "customer_info");
        public ITable<PsGardeniaBalanceAccounting> PsGardeniaBalanceAccounting => TableName(GetTable<PsGardeniaBalanceAccounting>(), prefix + "gardenia_balance_accounting");
        public ITable<PsGardeniaBalanceConfig> PsGardeniaBalanceConfig => TableName(GetTable<PsGardeniaBalanceConfig>(), prefix + "gardenia_balance_config");
        public ITable<PsGardeniaBalanceOutstanding> PsGardeniaBalanceOutstanding => TableName(GetTable<PsGardeniaBalanceOutstanding>(), prefix + "gardenia_balance_outstanding");
        public ITable<PsGardeniaRepresentative> PsGardeniaRepresentative => TableName(GetTable<PsGardeniaRepresentative>(), prefix + "gardenia_representative");
        public ITable<PsGardeniaRepresentativeConfig> PsGardeniaRepresentativeConfig => TableName(GetTable<PsGardeniaRepresentativeConfig>(), prefix + "gardenia_representative_config");
        public ITable<PsGardeniaRepresentativeCustomer> PsGardeniaRepresentativeCustomer => TableName(GetTable<PsGardeniaRepresentativeCustomer>(), prefix + "gardenia_representative_customer");
        public ITable<PsPortfolioCustomerEmployee> PsPortfolioCustomerEmployee => TableName(GetTable<PsPortfolioCustomerEmployee>(), prefix + "portfolio_customer_employee");
        public ITable<PsGardeniaAttributeList> PsGardeniaAttributeList => TableName(GetTable<PsGardeniaAttributeList>(), prefix + "gardenia_attribute_list");
        public ITable<PsGardeniaAttributeListAttribute> PsGardeniaAttributeListAttribute => TableName(GetTable<PsGardeniaAttributeListAttribute>(), prefix + "gardenia_attribute_list_attribute");
        public ITable<PsGardeniaAttributeListLang> PsGardeniaAttributeListLang => TableName(GetTable<PsGardeniaAttributeListLang>(), prefix + "gardenia_attribute_list_lang");
        public ITable<PsSoDelivery> PsSoDelivery => TableName(GetTable<PsSoDelivery>(), prefix + "so_delivery");
        public ITable<PsPpwfOrder> PsPpwfOrder => TableName(GetTable<PsPpwfOrder>(), prefix + "ppwf_order");
        public ITable<PsPpwfOrderRefund> PsPpwfOrderRefund => TableName(GetTable<PsPpwfOrderRefund>(), prefix + "ppwf_order_refund");
        public ITable<PsColissimoOrder> PsColissimoOrder => TableName(GetTable<PsColissimoOrder>(), prefix + "colissimo_order");
        public ITable<PsColissimoPickupPoint> PsColissimoPickupPoint => TableName(GetTable<PsColissimoPickupPoint>(), prefix + "colissimo_pickup_point");
        public ITable<PsColissimoCartPickupPoint> PsColissimoCartPickupPoint => TableName(GetTable<PsColissimoCartPickupPoint>(), prefix + "colissimo_cart_pickup_point");
        public ITable<PsMondialrelaySelectedRelay> PsMondialrelaySelectedRelay => TableName(GetTable<PsMondialrelaySelectedRelay>(), prefix + "mondialrelay_selected_relay");
        public ITable<PsDpdfranceShipping> PsDpdfranceShipping => TableName(GetTable<PsDpdfranceShipping>(), prefix + "dpdfrance_shipping");
        public ITable<PsGlsCartCarrier> PsGlsCartCarrier => TableName(GetTable<PsGlsCartCarrier>(), prefix + "gls_cart_carrier");
        /// <summary>
        /// DwfProductGuiderates splits to "dwf_product_guiderates", while the table is
        /// "dwfproductguiderates". The two Dwf extra-field accessors below likewise join words that
        /// their class names separate.
        /// </summary>
        public ITable<PsDwfProductGuiderates> PsDwfProductGuiderates => TableName(GetTable<PsDwfProductGuiderates>(), prefix + "dwfproductguiderates");
        /// <summary>
        /// The property name starts with "PS" while the type is PsProductGuideRate. Its table
        /// "product_guide_rate" is separate from the Dwf guide-rates table above.
        /// </summary>
        public ITable<PsProductGuideRate> PSProductGuideRate => TableName(GetTable<PsProductGuideRate>(), prefix + "product_guide_rate");
        public ITable<PsProductGuideRateLang> PsProductGuideRateLang => TableName(GetTable<PsProductGuideRateLang>(), prefix + "product_guide_rate_lang");
        public ITable<PsProductGuideRateShop> PsProductGuideRateShop => TableName(GetTable<PsProductGuideRateShop>(), prefix + "product_guide_rate_shop");
        /// <summary>
        /// The literal "dwfproductextra_field" keeps an underscore only before "field", whereas the
        /// class-name rule would give "dwf_product_extra_field".
        /// </summary>
        public ITable<PsDwfProductExtraField> PsDwfProductExtraField => TableName(GetTable<PsDwfProductExtraField>(), prefix + "dwfproductextra_field");
        /// <summary>
        /// DwfProductExtraFieldsLang would give "dwf_product_extra_fields_lang". The literal joins
        /// everything before "_lang".
        /// </summary>
        public ITable<PsDwfProductExtraFieldsLang> PsDwfProductExtraFieldsLang => TableName(GetTable<PsDwfProductExtraFieldsLang>(), prefix + "dwfproductextrafields_lang");
        public ITable<PsProductExtraField> PsProductExtraField => TableName(GetTable<PsProductExtraField>(), prefix + "product_extra_field");
        public ITable<PsProductExtraFieldLang> PsProductExtraFieldLang => TableName(GetTable<PsProductExtraFieldLang>(), prefix + "product_extra_field_lang");
        public ITable<PsProductExtraFieldShop> PsProductExtraFieldShop => TableName(GetTable<PsProductExtraFieldShop>(), prefix + "product_extra_field_shop");
        public ITable<PsConfiguratorCartDetail> PsConfiguratorCartDetail => TableName(GetTable<PsConfiguratorCartDetail>(), prefix + "configurator_cart_detail");
        public ITable<PsWkSampleProduct> PsWkSampleProduct => TableName(GetTable<PsWkSampleProduct>(), prefix + "wk_sample_product");
        public ITable<PsWkSampleCartShop> PsWkSampleCartShop => TableName(GetTable<PsWkSampleCartShop>(), prefix + "wk_sample_cart_shop");

        // GetTable et TableName sont des extensions linq2db : ces deux relais permettent l'appel sans receveur des accesseurs
        private ITable<T> GetTable<T>() where T : class => DataExtensions.GetTable<T>(this);
        /// <summary>
        /// Static relay that applies the prefixed name to the table object returned by GetTable,
        /// and the result is what each accessor hands back. The name lives in that returned table,
        /// not in the mapping schema, so other tables of the same entity type are unaffected.
        /// </summary>
        private static ITable<T> TableName<T>(ITable<T> table, string name) where T : class => LinqExtensions.TableName(table, name);

        /// <summary>
        /// Derives a table name from the entity type instead of a literal: strip a leading "Ps",
        /// put an underscore before each later capital, lower-case the result, then prepend the
        /// instance prefix. For PsCartRuleShop: "CartRuleShop", then "Cart_Rule_Shop", then
        /// "cart_rule_shop", giving prefix + "cart_rule_shop".
        /// </summary>
        private string GetFullTableName<T>()
        {
            string className = typeof(T).Name;
            // Only a leading "Ps" is removed. A type whose name does not start with it is
            // converted whole, so its first word also ends up in the table name.
            if (className.StartsWith("Ps"))
            {
                className = className.Substring(2); // remove "Ps"
            }
            // The lookbehind (?<!^) skips the first character, so the result does not start with
            // an underscore. Runs of capitals are split letter by letter; for example, SQL becomes
            // "_s_q_l" before lower-casing. Digits and lower-case letters pass through unchanged.
            // The prefix is added after lower-casing, so any capitals in it are kept.
            className = prefix + Regex.Replace(className, "(?<!^)([A-Z])", "_$1").ToLower();
            return className;
        }

        /// <summary>
        /// Checks the live schema through information_schema, so the result reflects the database
        /// at call time rather than the entity mapping. The connection belongs to the caller: it is
        /// opened here if needed but not closed, and in Create the caller's using block disposes
        /// it.
        /// </summary>
        public static bool ColumnExists(MySqlConnector.MySqlConnection conn, string tableName, string columnName, string databaseName = null)
        {
            // Any state other than Open triggers Open, which lets a fresh connection be passed in.
            // In Create the connection is already open, so this step is skipped.
            if (conn.State != System.Data.ConnectionState.Open) conn.Open();
            
            // With no database given, the connection's current database is searched, which for
            // Create is the one named in the connection string.
            if (string.IsNullOrEmpty(databaseName)) databaseName = conn.Database;

            // The three values are bound as parameters rather than pasted into the SQL text.
            // COUNT(*) returns one row even when nothing matches, giving 0 rather than no result.
            using (var cmd = new MySqlConnector.MySqlCommand(@"
            SELECT COUNT(*) 
            FROM information_schema.columns 
            WHERE table_schema = @db 
              AND table_name = @table 
              AND column_name = @col", conn))
            {
                cmd.Parameters.AddWithValue("@db", databaseName);
                cmd.Parameters.AddWithValue("@table", tableName);
                cmd.Parameters.AddWithValue("@col", columnName);

                // MySQL returns COUNT(*) as a 64-bit integer, hence Convert.ToInt32 rather than a
                // direct cast. A column name is unique within a table, so the count is 1 when the
                // column exists and 0 otherwise.
                var count = System.Convert.ToInt32(cmd.ExecuteScalar());
                return count > 0;
            }
        }

        /// <summary>
        /// Builds a ready instance from application settings. The steps must run in this order:
        /// declare the fluent mapping, check the database to decide on DateUpd, call Build, and
        /// only then hand the schema to DataOptions. Each call opens an extra short-lived
        /// connection for the check, so Create costs one schema query beyond the connection it
        /// returns. If the server cannot be reached, the exception from Open escapes before any
        /// instance exists.
        /// </summary>
        public static DataClassesPrestashop Create()
        {
            // The same string feeds both the schema-check connection and the returned instance, so
            // both see the same server and database.
            string connectionString = ZALTALOR.Properties.Settings.Default.PRESTASHOPConnectionString;

            // Custom mapping for the product_attribute table
            var mappingSchema = new MappingSchema();
            // The builder writes into mappingSchema, which is passed only to the DataOptions
            // below. Mapping added here therefore affects instances made by Create, not those from
            // the IDbConnection constructor.
            var builder = new FluentMappingBuilder(mappingSchema);

            // Pins the table and key columns explicitly. IDProductAttribute becomes the identity
            // primary key, which AddAndReturn looks for when writing a new id back and which
            // Update and Delete use to find the row.
            builder.Entity<PsProductAttribute>()
                .HasTableName(Global.PsPrefix + "product_attribute")
                .Property(e => e.IDProductAttribute)
                    .HasColumnName("id_product_attribute")
                    .IsPrimaryKey()
                    .IsIdentity()
                .Property(e => e.IDProduct)
                    .HasColumnName("id_product");

            // Conditional mapping for date_upd
            using (var conn = new MySqlConnector.MySqlConnection(connectionString))
            {
                // Opened here so that ColumnExists finds an Open state and reuses it. The using
                // block closes the connection once the check is done.
                conn.Open();
                // The check decides the mapping per database. When date_upd exists, the property
                // is mapped to it; otherwise it is dropped, so generated SQL does not name a
                // missing column, which MySQL would reject.
                if (ColumnExists(conn, Global.PsPrefix + "product_attribute", "date_upd"))
                {
                    builder.Entity<PsProductAttribute>()
                           .Property(e => e.DateUpd)
                           .HasColumnName("date_upd");
                }
                else
                {
                    // With Ignore, DateUpd is left out of selects, inserts and updates, so on
                    // loaded entities it keeps its default value.
                    builder.Entity<PsProductAttribute>()
                           .Ignore(e => e.DateUpd);
                }
            }
            
            // Build applies the pending entity configuration to mappingSchema. Configuration added
            // after this call would not be part of the schema handed to DataOptions.
            builder.Build();

            // Unlike the IDbConnection constructor, no existing connection is shared here: the
            // instance works from the connection string and opens its own connection, with the
            // provider chosen by linq2db's MySQL setup.
            var options = new DataOptions()
                .UseMappingSchema(mappingSchema)
                .UseMySql(connectionString);

            // The returned instance owns its connection, so callers dispose it when done, as with
            // any DataConnection.
            return new DataClassesPrestashop(options);
        }

        // --- Core Methods ---

        public void Add<T>(T entity, string tableName) where T : class
        {
            // Inserts one row into tableName instead of the mapped name. Identity values assigned
            // by the database are not read back and the entity is not changed; AddWithIdentity or
            // AddAndReturn give the new key.
            this.Insert(entity, tableName);
        }

        public object AddWithIdentity<T>(T entity, string tableName) where T : class
        {
            // Returns the identity value the database assigned, boxed as object. Its runtime
            // numeric type comes from the provider, so callers convert it, as AddAndReturn does
            // with Convert.ChangeType.
            return this.InsertWithIdentity(entity, tableName);
        }

        /// <summary>
        /// Inserts the entity, copies the new identity back into it, and returns the same object.
        /// On any exception, from the insert or from the write-back, the error is logged and null
        /// is returned instead. Since the insert may already have succeeded when the write-back
        /// throws, a null result does not prove that no row was added.
        /// </summary>
        public T AddAndReturn<T>(T entity, string tableName) where T : class
        {
            try
            {
                var id = this.InsertWithIdentity(entity, tableName);
                
                // If the entity has an identity column, write the new ID back to the entity
                // so the caller can access it.
                var descriptor = this.MappingSchema.GetEntityDescriptor(typeof(T));
                // The identity column is looked up in the active mapping schema, so for instances
                // from Create, PsProductAttribute yields IDProductAttribute. A type with no
                // identity column skips the write-back and is returned as inserted. Only the first
                // identity column found is used.
                var idColumn = descriptor.Columns.FirstOrDefault(c => c.IsIdentity);
                // A null id is not IConvertible, so it leaves the entity untouched.
                if (idColumn != null && id is IConvertible)
                {
                    // MemberName is the entity member name, not the column name, which is why it
                    // can be used for reflection. A read-only or unmatched property is left unset
                    // without error.
                    var propInfo = typeof(T).GetProperty(idColumn.MemberName);
                    if (propInfo != null && propInfo.CanWrite)
                    {
                        // Handle type conversion (int to uint, etc)
                        var val = Convert.ChangeType(id, propInfo.PropertyType);
                        // Convert.ChangeType turns the provider's numeric value into the
                        // property's type; for example, a returned 42 of a wider integer type
                        // becomes 42 for a uint property. A value too large for the target type
                        // throws OverflowException, which lands in the catch below.
                        propInfo.SetValue(entity, val);
                    }
                }
                
                return entity; // Return the modified entity
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, so the log
                // entry keeps the full failure detail even though the caller only sees null.
                ZALTALOR.Core.Log.WriteLog(ex.ToString(), false);
                return default(T);
            }
        }

        public void Save<T>(T entity, string tableName) where T : class
        {
            // Updates the row matched by the mapped primary key in tableName, writing the mapped
            // non-key columns from the entity. The affected count is discarded, so if no row
            // matches, nothing changes and no error is raised here.
            this.Update(entity, tableName);
        }

        public void Remove<T>(T entity, string tableName) where T : class
        {
            // Deletes by the mapped primary key in tableName, so other column values on the entity
            // take no part in the match. A missing row goes unnoticed because the affected count
            // is discarded.
            this.Delete(entity, tableName);
        }

        public void AddAll<T>(IEnumerable<T> entities, string tableName) where T : class
        {
            // Issues one INSERT per entity in sequence, with no transaction opened here. If an
            // insert fails midway, earlier rows stay and the exception stops the loop. An empty
            // sequence does nothing. For large sets, AddList sends the rows through BulkCopy
            // instead.
            foreach (var entity in entities)
                this.Insert(entity, tableName);
        }

        /// <summary>
        /// Sends all rows through linq2db BulkCopy into the named table. Exceptions are logged and
        /// rethrown, so the caller learns that the copy failed. Rows copied before the failure may
        /// stay in the table. An empty sequence copies nothing.
        /// </summary>
        public void AddList<T>(IEnumerable<T> entities, string tableName) where T : class
        {
            try 
            {
                // This GetTable is the private relay, which gives the table under its mapped name;
                // TableName then redirects the copy to tableName. BulkCopy is called with no
                // options, so linq2db chooses the copy method for the MySQL provider.
                this.GetTable<T>().TableName(tableName).BulkCopy(entities);
            }
            catch (Exception ex)
            {
                ZALTALOR.Core.Log.WriteLog(ex.ToString(), false);
                // A bare throw rethrows the same exception with its original stack trace, after it
                // has been logged once here.
                throw;
            }
        }

        public void RemoveAll<T>(IEnumerable<T> entities, string tableName) where T : class
        {
            // Follows the same per-row pattern as AddAll: one DELETE by primary key per entity and
            // no transaction here, so a failure leaves earlier deletions in place.
            foreach (var entity in entities)
                this.Delete(entity, tableName);
        }

        public void removeBy<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            // Runs a single DELETE with a WHERE clause built from the predicate, on T's mapped
            // table name. Unlike the accessors and the other wrappers, no instance prefix or
            // explicit table name is applied here. The predicate must translate to SQL, and one
            // that matches every row deletes every row.
            this.GetTable<T>().Where(predicate).Delete();
        }

        public IEnumerable<T> ExecuteQuery<T>(string sql, params object[] parameters)
        {
            // The tunnel check runs when this method is called, before the query is issued. A
            // returned sequence that is enumerated later is not checked again.
            ZALTALOR.Core.SshTunnel.EnsureConnected();
            // The caller supplies the SQL text, so the instance prefix is not applied and table
            // names in sql must already carry it. Result columns are matched to T through
            // linq2db's mapping.
            return this.Query<T>(sql, parameters);
        }

        public void ExecuteCommand(string sql, params object[] args)
        {
            // Runs a statement and drops the affected-row count. Unlike ExecuteQuery, it does not
            // call SshTunnel.EnsureConnected first, and table names in sql must already carry the
            // prefix.
            this.Execute(sql, args);
        }
    }
}
