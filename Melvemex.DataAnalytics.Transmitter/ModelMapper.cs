/*
 * AutoMapper configuration that turns the transmitter's public models into the shared analytics
 * and ECS models. Each event-level map includes a base map, so the Event mapping from EntityModel
 * and the File mapping from DownloadModel apply to every derived model. Common sub-models are
 * mapped one to one. DataAnalyticsTransmitter and EventHubFactory each build their own instance.
 */
using AutoMapper;

namespace Melvemex.DataAnalytics.Transmitter
{
    internal class ModelMapper : Mapper
    {
        public ModelMapper() : base(new MapperConfiguration(cfg =>
        {
            // MemberList.Source, used on almost every map, makes configuration validation require
            // every source member to be mapped, rather than every destination member.
            cfg.CreateMap<Models.EntityModel, Elasticsearch.Ecs.BaseModel>(MemberList.Source)
                .ForMember(dest => dest.Event, opt => opt.MapFrom(src => src.Event));

            cfg.CreateMap<Models.DownloadModel, Elasticsearch.Ecs.BaseModel>(MemberList.Source)
                .ForMember(dest => dest.File, opt => opt.MapFrom(src => CreateFileModel(src.FileName)))
                .IncludeBase<Models.EntityModel, Elasticsearch.Ecs.BaseModel>();

            cfg.CreateMap<Models.AppDownloadModel, Melvemex.DataAnalytics.Models.AppDownloadModel>(MemberList.Source)
                .IncludeBase<Models.DownloadModel, Elasticsearch.Ecs.BaseModel>();

            cfg.CreateMap<Models.MepContentDownloadBaseModel, Melvemex.DataAnalytics.Models.MepContentDownloadModel>(MemberList.Source)
                .ForMember(dest => dest.Language, opt => opt.MapFrom(src => src.LanguageCode))
                .IncludeBase<Models.DownloadModel, Elasticsearch.Ecs.BaseModel>();

            cfg.CreateMap<Models.MepContentDownloadModel, Melvemex.DataAnalytics.Models.MepContentDownloadModel>(MemberList.Source)
                .IncludeBase<Models.MepContentDownloadBaseModel, Melvemex.DataAnalytics.Models.MepContentDownloadModel>();

            cfg.CreateMap<Models.MepContentPliDownloadModel, Melvemex.DataAnalytics.Models.MepContentDownloadModel>(MemberList.Source)
                .ForSourceMember(src => src.StsUserId, opt => opt.DoNotValidate())
                .ForSourceMember(src => src.IsInternalUser, opt => opt.DoNotValidate())
                .IncludeBase<Models.MepContentDownloadBaseModel, Melvemex.DataAnalytics.Models.MepContentDownloadModel>();

            cfg.CreateMap<Models.ProjectInformationModel, Melvemex.DataAnalytics.Models.ProjectInformationModel>(MemberList.Source)
                .IncludeBase<Models.EntityModel, Elasticsearch.Ecs.BaseModel>();

            cfg.CreateMap<Models.AppEventModel, Melvemex.DataAnalytics.Models.AppEventModel>(MemberList.Source)
                .IncludeBase<Models.EntityModel, Elasticsearch.Ecs.BaseModel>();

            cfg.CreateMap<Models.AppEventPlacerModel, Melvemex.DataAnalytics.Models.PlaceEventModel>(MemberList.Source)
                .IncludeBase<Models.AppEventModel, Melvemex.DataAnalytics.Models.AppEventModel>();

            cfg.CreateMap<Models.AppEventNodesolverModel, Melvemex.DataAnalytics.Models.NodeSolverEventModel>(MemberList.Source)
                .IncludeBase<Models.AppEventModel, Melvemex.DataAnalytics.Models.AppEventModel>();

            // MemberList.None turns validation off for this map, and Installer is mapped from the
            // whole source object rather than from one member.
            cfg.CreateMap<Models.AppInstallerEventModel, Melvemex.DataAnalytics.Models.AppInstallerEventModel>(MemberList.None)
                // a few properties are referenced elsewhere in another class (hence the ForMember method)
                .ForMember(dest => dest.Installer, opt => opt.MapFrom(src => src))
                .IncludeBase<Models.AppEventModel, Melvemex.DataAnalytics.Models.AppEventModel>();

            cfg.CreateMap<Models.ClientModel, Melvemex.DataAnalytics.Models.Common.ClientModel>(MemberList.Source);
            cfg.CreateMap<Models.PlatformModel, Melvemex.DataAnalytics.Models.Common.PlatformModel>(MemberList.Source)
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name.GetEnumMemberAttributeValue()));
            cfg.CreateMap<Models.VersionModel, Melvemex.DataAnalytics.Models.Common.VersionModel>(MemberList.Source);
            cfg.CreateMap<Models.ArticleModel, Melvemex.DataAnalytics.Models.Common.ArticleModel>(MemberList.Source);
            cfg.CreateMap<Models.MepContentArticleModel, Melvemex.DataAnalytics.Models.Common.MepContentArticleModel>(MemberList.Source);
            cfg.CreateMap<Models.LocationModel, Melvemex.DataAnalytics.Models.Common.LocationModel>(MemberList.Source);
            cfg.CreateMap<Models.ParameterModel, Melvemex.DataAnalytics.Models.Common.ParameterModel>(MemberList.Source);
        }))
        {
        }

        private static Melvemex.DataAnalytics.Models.Common.FileModel CreateFileModel(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // For example, "setup.v2.msi" gives Name "setup.v2" and extension ".msi", which is
            // trimmed to "msi" below; only the last dot splits.
            var fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fileName);
            var extensionWithDot = System.IO.Path.GetExtension(fileName);
            // A name without a dot, such as "README", has an empty extension, which stays empty
            // rather than becoming null.
            var extension = (!string.IsNullOrEmpty(extensionWithDot) ? extensionWithDot.Substring(1) : extensionWithDot);

            var fileModel = new Melvemex.DataAnalytics.Models.Common.FileModel
            {
                Name = fileNameWithoutExtension
            };
            fileModel.Extension = extension;

            return fileModel;
        }
    }
}
