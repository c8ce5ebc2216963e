<%@ WebService Language="C#" CodeBehind="SpecificationService.cs" Class="SpecificationService" %>
