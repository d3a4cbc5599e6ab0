<%@ Application Codebehind="Global.asax.cs" Inherits="NepflixProject.MvcApplication" Language="C#" %>
