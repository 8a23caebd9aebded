<%@ Application Inherits="AlneDex.VortalStore.Web.MvcApplication" %>
